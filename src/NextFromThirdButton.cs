/*
 * Pages the mission pack view forward from the third pack to the fourth. A click on this object
 * plays the button sound, and 0.3 seconds later NextPackage hides the third pack and shows the
 * pack in FourthePackage.
 */
using System;
using UnityEngine;

[Serializable]
public class NextFromThirdButton : MonoBehaviour
{
    public	 AudioClip  ButtonSound;
    public	 GameObject  ThirdPackage;
    public	 GameObject  FourthePackage;
    public virtual  void OnMouseDown ()
    {
        GetComponent<AudioSource>().PlayOneShot(ButtonSound);
        Invoke("NextPackage", 0.3f);
    }
    public virtual  void NextPackage ()
    {
        ThirdPackage.SetActive(false);
        FourthePackage.SetActive(true);
    }
    public virtual  void Main ()
    {
    }
}

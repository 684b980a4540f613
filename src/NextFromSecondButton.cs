/*
 * Pages the mission pack view forward from the second pack to the third. A click on this object
 * plays the button sound, and 0.3 seconds later NextPackage hides the second pack and shows the
 * third.
 */
using System;
using UnityEngine;

[Serializable]
public class NextFromSecondButton : MonoBehaviour
{
    public	 AudioClip  ButtonSound;
    public	 GameObject  SecondPackage;
    public	 GameObject  ThirdPackage;
    public virtual  void OnMouseDown ()
    {
        GetComponent<AudioSource>().PlayOneShot(ButtonSound);
        Invoke("NextPackage", 0.3f);
    }
    public virtual  void NextPackage ()
    {
        SecondPackage.SetActive(false);
        ThirdPackage.SetActive(true);
    }
    public virtual  void Main ()
    {
    }
}

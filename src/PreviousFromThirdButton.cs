/*
 * Pages the mission pack view back from the third pack to the second. A click on this object plays
 * the button sound, and 0.3 seconds later PrevPackage hides the third pack and shows the second.
 */
using System;
using UnityEngine;

[Serializable]
public class PreviousFromThirdButton : MonoBehaviour
{
    public	 GameObject  SecondPackage;
    public	 GameObject  ThirdPackage;
    public	 AudioClip  ButtonSound;
    public virtual  void OnMouseDown ()
    {
        GetComponent<AudioSource>().PlayOneShot(ButtonSound);
        Invoke("PrevPackage", 0.3f);
    }
    public virtual  void PrevPackage ()
    {
        ThirdPackage.SetActive(false);
        SecondPackage.SetActive(true);
    }
    public virtual  void Main ()
    {
    }
}

/*
 * Pages the mission pack view back from the fourth pack to the third. A click on this object plays
 * the button sound, and 0.3 seconds later PrevPackage hides the fourth pack and shows the third.
 */
using System;
using UnityEngine;

[Serializable]
public class PreviousFromFourthButton : MonoBehaviour
{
    public	 GameObject  ThirdPackage;
    public	 GameObject  FourthPackage;
    public	 AudioClip  ButtonSound;
    public virtual  void OnMouseDown ()
    {
        GetComponent<AudioSource>().PlayOneShot(ButtonSound);
        Invoke("PrevPackage", 0.3f);
    }
    public virtual  void PrevPackage ()
    {
        FourthPackage.SetActive(false);
        ThirdPackage.SetActive(true);
    }
    public virtual  void Main ()
    {
    }
}

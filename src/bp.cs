/*
 * Cancels the exit prompt. After a click sound and a 0.25 s delay, it hides ExitWindow and shows
 * AllMainButtons again, undoing the main menu's exit button.
 */
using UnityEngine;
[System.Serializable]
public class bp : MonoBehaviour {

public AudioClip click;

public GameObject AllMainButtons;
public GameObject ExitWindow;
public virtual void OnMouseDown(){ GetComponent<AudioSource>().PlayOneShot(click); Invoke("NoExit",0.25f );}

public virtual void NoExit(){ExitWindow.SetActive(false) ; AllMainButtons.SetActive(true); }

}

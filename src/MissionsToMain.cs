/*
 * Returns to the Main scene on a press, waiting 0.1 s so the click sound can start first.
 */
using UnityEngine;
[System.Serializable]
public class MissionsToMain : MonoBehaviour {

public AudioClip ButtonSound;

public virtual void OnMouseDown() {
	GetComponent<AudioSource>().PlayOneShot(ButtonSound);
	Invoke("GoToMainMenu",0.1f);}

public virtual void GoToMainMenu() {Application.LoadLevel("Main");}
}

/*
 * On press, shows the loading bar, disables the Mission1 component on Me and plays a click. On
 * release, it waits 6 seconds and then loads the next scene in build order.
 */
using UnityEngine;
[System.Serializable]
public class NextMission : MonoBehaviour {

public GUITexture Next_Texture;
public AudioClip ButtonSound;
public GameObject Loadingbar;
public Transform Me;

public virtual void OnMouseDown(){Loadingbar.SetActive(true) ;
	((Mission1)Me.GetComponent(typeof(Mission1))).enabled=false;
	Next_Texture.color= Color.white;    
	GetComponent<AudioSource>().PlayOneShot(ButtonSound); 
}
public virtual void OnMouseUp(){   Invoke("GoToNext", 6.0f);    }

public virtual void GoToNext(){  Next_Texture.color= Color.gray;  Application.LoadLevel(Application.loadedLevel + 1); }

}

/*
 * Press whitens Missions_texture and plays ButtonSound; release clears zoomIn.ShowNumbers,
 * restores timeScale so Invoke fires, shows LoadingBar and asks IntAds for an interstitial,
 * loading missions four seconds later.
 */
using UnityEngine;

[System.Serializable]
public class GameToMissionsComp : MonoBehaviour {

public GUITexture Missions_texture;
public AudioClip ButtonSound;

public GameObject IntAds;
public GameObject LoadingBar;


 
 public void OnMouseDown (){
 
 
  Missions_texture.color = Color.white;
  ((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot (ButtonSound);

}

 public void OnMouseUp (){
 
zoomIn.ShowNumbers=false;

 Time.timeScale = 1.0f;
 LoadingBar.SetActive(true);
 IntAds.SendMessage("ShowInterstitial");
  Invoke ("GoToMissions",4);
  
}

public void GoToMissions (){
  Missions_texture.color = Color.gray;
  Application.LoadLevel("missions");
}

}

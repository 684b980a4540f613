/*
 * Press whitens Missions_texture and plays ButtonSound; release restores timeScale to 1 so the
 * 0.2-second Invoke can fire, which greys the texture and loads missions.
 */
using UnityEngine;

[System.Serializable]
public class GameToMissions : MonoBehaviour {

public GUITexture Missions_texture;
public AudioClip ButtonSound;
 
 public void OnMouseDown (){
 
 
  Missions_texture.color = Color.white;
  ((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot (ButtonSound);

}

 public void OnMouseUp (){
 Time.timeScale = 1.0f;
  Invoke ("GoToMissions",0.2f);
  
}

public void GoToMissions (){
  Missions_texture.color = Color.gray;
  Application.LoadLevel("missions");
}

}

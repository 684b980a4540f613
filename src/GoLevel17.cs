/*
 * Unlocks and opens Mission17 once saved key SavedLevel_L16_Done holds 16. Update hides
 * LockedTex12 when it does and stores 16 while static LevelIsDone is true; clicks act only after
 * that unlock.
 */
using UnityEngine;

[System.Serializable]
public class GoLevel17 : MonoBehaviour {

 public AudioClip ButtonSound;

public GameObject LoadingBar;
public static bool LevelIsDone=false;
public GameObject LockedTex12;
public GameObject IntAds;
	
	// Use this for initialization
	
	public void Awake () {
	
	}
	
	// Update is called once per frame
	
	public void Update () {
	
	if(PlayerPrefs.GetInt("SavedLevel_L16_Done")==16)
	{
	LockedTex12.SetActive(false);}

	
	if(LevelIsDone==true){
           PlayerPrefs.SetInt("SavedLevel_L16_Done",16);
          PlayerPrefs.GetInt("SavedLevel_L16_Done");   
    
	}
	
	}
	public void OnMouseDown (){
	
 if(PlayerPrefs.GetInt("SavedLevel_L16_Done")==16){ 
  ((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot (ButtonSound);
  
  LoadingBar.SetActive(true);
  // After 18 seconds GoToMission requests the interstitial from IntAds, then loads Mission17.
  Invoke("GoToMission",18);
  }
}

public void GoToMission (){
IntAds.SendMessage("ShowInterstitial");
   Application.LoadLevel("Mission17");   
}
}

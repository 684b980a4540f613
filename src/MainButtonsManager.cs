/*
 * Drives the main menu. Each button handler hides the button group, plays a click on the object's
 * AudioSource and then schedules the real action with Invoke, so the sound starts before the scene
 * changes. PlayGame picks the scene to load from saved progress flags in PlayerPrefs. GoToMissions
 * loads the mission list, and ExitGame only opens a confirmation window. Awake sets the starting
 * state: loading bar hidden and buttons shown.
 */
using UnityEngine;
[System.Serializable]
public class MainButtonsManager : MonoBehaviour {

public GameObject LoadingBar;
public AudioClip ButtonSound;
public GameObject AllMainButtons;
public GameObject ExitWindow;
/// <summary>
/// Receives a ShowInterstitial message. SendMessage calls the method of that name on this object's
/// components, and by default Unity logs an error if no component has one.
/// </summary>
public GameObject IntAds;

public virtual void Awake() { LoadingBar.SetActive(false) ; AllMainButtons.SetActive(true);  }

/// <summary>
/// PlayGame runs 18 seconds later, and the loading bar stays up until then. IntAds must be assigned
/// here, because it is used without a null check.
/// </summary>
public virtual void PlayGame_Button() { IntAds.SendMessage("ShowInterstitial"); AllMainButtons.SetActive(false) ;  GetComponent<AudioSource>().PlayOneShot(ButtonSound);  LoadingBar.SetActive(true); Invoke("PlayGame",18.0f); }
	   
public virtual void GoToMissions_Button() { AllMainButtons.SetActive(false);  GetComponent<AudioSource>().PlayOneShot(ButtonSound);  LoadingBar.SetActive(true);Invoke("GoToMissions",0.7f); }
	   
public virtual void ExitGame_Button() { AllMainButtons.SetActive(false);  GetComponent<AudioSource>().PlayOneShot(ButtonSound);  Invoke("ExitGame",0.2f); }

/// <summary>
/// Flags are checked from L23 downward, so the highest match wins. Key SavedLevel_LN_Done counts
/// only when it holds exactly N. Example: L23 is unset (GetInt gives 0) but L5 is 5, so Mission6
/// loads. With no match, as on a fresh install, Mission1 loads.
/// </summary>
public virtual void PlayGame() { if( PlayerPrefs.GetInt("SavedLevel_L23_Done")==23 ){Application.LoadLevel ("Mission24");} 
	   else if( PlayerPrefs.GetInt("SavedLevel_L22_Done")==22 ){ Application.LoadLevel ("Mission23");}
	   
	   else if( PlayerPrefs.GetInt("SavedLevel_L21_Done")==21 ){ Application.LoadLevel ("Mission22");}
	   
	   else if( PlayerPrefs.GetInt("SavedLevel_L20_Done")==20 ){ Application.LoadLevel ("Mission21");}
	   
	   else if( PlayerPrefs.GetInt("SavedLevel_L19_Done")==19 ){ Application.LoadLevel ("Mission20");}
	   
	   else if( PlayerPrefs.GetInt("SavedLevel_L18_Done")==18 ){ Application.LoadLevel ("Mission19");}
	   
	   else if( PlayerPrefs.GetInt("SavedLevel_L17_Done")==17 ){ Application.LoadLevel ("Mission18");}
	   
	   else if( PlayerPrefs.GetInt("SavedLevel_L16_Done")==16 ){ Application.LoadLevel ("Mission17");}
	   
	   else if( PlayerPrefs.GetInt("SavedLevel_L15_Done")==15 ){ Application.LoadLevel ("Mission16");}
	   
	   else if( PlayerPrefs.GetInt("SavedLevel_L14_Done")==14 ){ Application.LoadLevel ("Mission15");}
	   
	   else if( PlayerPrefs.GetInt("SavedLevel_L13_Done")==13 ){ Application.LoadLevel ("Mission14");}
	   
	   else if( PlayerPrefs.GetInt("SavedLevel_L12_Done")==12 ){ Application.LoadLevel ("Mission13");}
	   
	   else if( PlayerPrefs.GetInt("SavedLevel_L11_Done")==11 ){ Application.LoadLevel ("Mission12");}
	   
	   else if( PlayerPrefs.GetInt("SavedLevel_L10_Done")==10 ){ Application.LoadLevel ("Mission11");}
	   
	   else if( PlayerPrefs.GetInt("SavedLevel_L9_Done")==9 ){ Application.LoadLevel ("Mission10");}
	   
	   else if( PlayerPrefs.GetInt("SavedLevel_L8_Done")==8 ){ Application.LoadLevel ("Mission9");}
	   
	   else if( PlayerPrefs.GetInt("SavedLevel_L7_Done")==7 ){ Application.LoadLevel ("Mission8");}
	   
	   else if( PlayerPrefs.GetInt("SavedLevel_L6_Done")==6 ){ Application.LoadLevel ("Mission7");}
	   
	   else if( PlayerPrefs.GetInt("SavedLevel_L5_Done")==5 ){ Application.LoadLevel ("Mission6");}
	   
	   else if( PlayerPrefs.GetInt("SavedLevel_L4_Done")==4 ){ Application.LoadLevel ("Mission5");}
	   
	   else if( PlayerPrefs.GetInt("SavedLevel_L3_Done")==3 ){ Application.LoadLevel ("Mission4");}
	   
	   else if( PlayerPrefs.GetInt("SavedLevel_L2_Done")==2 ){ Application.LoadLevel ("Mission3");}
	   
	   else if( PlayerPrefs.GetInt("SavedLevel_L1_Done")==1 ){ Application.LoadLevel ("Mission2");}else Application.LoadLevel ("Mission1");  }
	   
public virtual void GoToMissions() { Application.LoadLevel ("missions");}
	   
public virtual void ExitGame() { ExitWindow.SetActive(true);}
}

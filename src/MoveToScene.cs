/*
 * Backs the mission-select screen. Awake hides the loading bar and turns off the lock image of
 * each mission whose prerequisite flag is set. Each MoveToScne_N handler loads MissionN if that
 * mission is unlocked. Mission N needs PlayerPrefs key SavedLevel_L(N-1)_Done to equal 1, and
 * Mission1 has no requirement. Every handler first asks IntAds, if it is assigned, to show an
 * interstitial; a locked mission only logs a message. DeletePlayerPrefs wipes all saved keys, so
 * the locks come back the next time this screen's Awake runs.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class MoveToScene : MonoBehaviour {

public AudioClip ButtonSound;
/// <summary>
/// Hidden in Awake and enabled just before LoadLevel is called, so it is visible only on an
/// unlocked choice.
/// </summary>
public Image LoadingBar;
/// <summary>
/// Index i is the lock for Mission i+2; for example, LockedSprite[0] hides when L1 is done, which
/// unlocks Mission2. The array needs at least 23 entries, or Awake throws on the first missing
/// index whose key is set.
/// </summary>
public Image[] LockedSprite;
/// <summary>
/// Optional; every handler checks it for null before sending the message.
/// </summary>
public GameObject IntAds;

/// <summary>
/// Locks are only ever turned off here, never on, so each image starts in whatever enabled state
/// the scene gives it.
/// </summary>
public virtual void Awake() { LoadingBar.enabled = false ;

		// Example: SavedLevel_L1_Done = 1 hides LockedSprite[0]. A missing key reads as 0 and
		// leaves the lock shown.
		if( PlayerPrefs.GetInt("SavedLevel_L1_Done")==1 )   LockedSprite[0].enabled=false;
		if( PlayerPrefs.GetInt("SavedLevel_L2_Done")==1 )  LockedSprite[1].enabled=false;
		if( PlayerPrefs.GetInt("SavedLevel_L3_Done")==1 )  LockedSprite[2].enabled=false;
		if( PlayerPrefs.GetInt("SavedLevel_L4_Done")==1 )  LockedSprite[3].enabled=false;
		if( PlayerPrefs.GetInt("SavedLevel_L5_Done")==1 )  LockedSprite[4].enabled=false;
		if( PlayerPrefs.GetInt("SavedLevel_L6_Done")==1 )  LockedSprite[5].enabled=false;
		if( PlayerPrefs.GetInt("SavedLevel_L7_Done")==1 )  LockedSprite[6].enabled=false;
		if( PlayerPrefs.GetInt("SavedLevel_L8_Done")==1 )  LockedSprite[7].enabled=false;
		if( PlayerPrefs.GetInt("SavedLevel_L9_Done")==1 )  LockedSprite[8].enabled=false;
		if( PlayerPrefs.GetInt("SavedLevel_L10_Done")==1 )  LockedSprite[9].enabled=false;
		if( PlayerPrefs.GetInt("SavedLevel_L11_Done")==1 )  LockedSprite[10].enabled=false;
		if( PlayerPrefs.GetInt("SavedLevel_L12_Done")==1 )  LockedSprite[11].enabled=false;
		if( PlayerPrefs.GetInt("SavedLevel_L13_Done")==1 )   LockedSprite[12].enabled=false;
		if( PlayerPrefs.GetInt("SavedLevel_L14_Done")==1 )  LockedSprite[13].enabled=false;
		if( PlayerPrefs.GetInt("SavedLevel_L15_Done")==1 )  LockedSprite[14].enabled=false;
		if( PlayerPrefs.GetInt("SavedLevel_L16_Done")==1 )  LockedSprite[15].enabled=false;
		if( PlayerPrefs.GetInt("SavedLevel_L17_Done")==1 )  LockedSprite[16].enabled=false;
		if( PlayerPrefs.GetInt("SavedLevel_L18_Done")==1 )  LockedSprite[17].enabled=false;
		if( PlayerPrefs.GetInt("SavedLevel_L19_Done")==1 )  LockedSprite[18].enabled=false;
		if( PlayerPrefs.GetInt("SavedLevel_L20_Done")==1 )  LockedSprite[19].enabled=false;
		if( PlayerPrefs.GetInt("SavedLevel_L21_Done")==1 )   LockedSprite[20].enabled=false;
		if( PlayerPrefs.GetInt("SavedLevel_L22_Done")==1 )  LockedSprite[21].enabled=false;
		// L23 is the last flag checked; it controls the lock image for Mission24.
		if( PlayerPrefs.GetInt("SavedLevel_L23_Done")==1 )  LockedSprite[22].enabled=false;
	   }
	   
	   /// <summary>
	   /// Mission1 is always open. There is no flag check, and unlike the other handlers it plays
	   /// no click sound.
	   /// </summary>
	   public virtual void MoveToScne_1() { if(IntAds)IntAds.SendMessage("ShowInterstitial");  LoadingBar.enabled=true; Application.LoadLevel ("Mission1");}
	   
	    /// <summary>
	    /// Mission2 opens once SavedLevel_L1_Done is 1. The interstitial request is sent even when
	    /// the mission stays locked.
	    /// </summary>
	    public virtual void MoveToScne_2() {  if(IntAds)IntAds.SendMessage("ShowInterstitial");
	   if( PlayerPrefs.GetInt("SavedLevel_L1_Done")==1 )
	   {
		   GetComponent<AudioSource>().PlayOneShot(ButtonSound); 
		   LoadingBar.enabled=true; 
		   Application.LoadLevel ("Mission2");
	   }
	    
	   else
	   {
		   
		   // On the locked path there is only a console log; nothing on screen changes.
		   Debug.Log("You Cant Open This Mission Now");
	   }
	   }
	   
	   /// <summary>
	   /// Mission3 needs L2 done. For example, with L2 = 1 the handler plays the click, shows the
	   /// bar and loads the scene.
	   /// </summary>
	   public virtual void MoveToScne_3() {   if(IntAds)IntAds.SendMessage("ShowInterstitial");
	   
	   if( PlayerPrefs.GetInt("SavedLevel_L2_Done")==1 )
	   { 
		   GetComponent<AudioSource>().PlayOneShot(ButtonSound); 
		   LoadingBar.enabled=true; 
		   Application.LoadLevel ("Mission3");
	   }
	    
	   else
	   {
		   
		   Debug.Log("You Cant Open This Mission Now");
	   }
	   }
	   
	   /// <summary>
	   /// Mission4 needs SavedLevel_L3_Done equal to 1. Any other value, including 3, keeps it
	   /// locked.
	   /// </summary>
	   public virtual void MoveToScne_4() {   if(IntAds)IntAds.SendMessage("ShowInterstitial");
	  
	   if( PlayerPrefs.GetInt("SavedLevel_L3_Done")==1 )
	   { 
		   GetComponent<AudioSource>().PlayOneShot(ButtonSound); 
		   LoadingBar.enabled=true; 
		   Application.LoadLevel ("Mission4");
	   }
	    
	   else
	   {
		   
		   Debug.Log("You Cant Open This Mission Now");
	   }
	   }
	   
	   /// <summary>
	   /// Gate for Mission5: key L4 must be 1.
	   /// </summary>
	   public virtual void MoveToScne_5() {   if(IntAds)IntAds.SendMessage("ShowInterstitial");
	   
	   if( PlayerPrefs.GetInt("SavedLevel_L4_Done")==1 )
	   {
		   GetComponent<AudioSource>().PlayOneShot(ButtonSound); 
		   LoadingBar.enabled=true; 
		   Application.LoadLevel ("Mission5");
	   }
	    
	   else
	   {
		   
		   Debug.Log("You Cant Open This Mission Now");
	   }
	    }
	   
	    /// <summary>
	    /// Gate for Mission6: key L5 must be 1. The sound, the bar and the load all happen only
	    /// when it is.
	    /// </summary>
	    public virtual void MoveToScne_6() {   if(IntAds)IntAds.SendMessage("ShowInterstitial");
	  
	  if( PlayerPrefs.GetInt("SavedLevel_L5_Done")==1 )
	  {
		   GetComponent<AudioSource>().PlayOneShot(ButtonSound); 
		   LoadingBar.enabled=true; 
		   Application.LoadLevel ("Mission6");
	  }
	    
	   else
	   {
		   
		   Debug.Log("You Cant Open This Mission Now");
	   }
	  }
	   
	    /// <summary>
	    /// Gate for Mission7: key L6 must be 1.
	    /// </summary>
	    public virtual void MoveToScne_7() {   if(IntAds)IntAds.SendMessage("ShowInterstitial");
	 
	   if( PlayerPrefs.GetInt("SavedLevel_L6_Done")==1 )
	   {
		   GetComponent<AudioSource>().PlayOneShot(ButtonSound); 
		   LoadingBar.enabled=true; 
		   Application.LoadLevel ("Mission7");
	   }
	    
	   else
	   {
		   
		   Debug.Log("You Cant Open This Mission Now");
	   }
	    }
	   
	    /// <summary>
	    /// Gate for Mission8: key L7 must be 1, otherwise the handler only logs.
	    /// </summary>
	    public virtual void MoveToScne_8() {   if(IntAds)IntAds.SendMessage("ShowInterstitial");
	
	   if( PlayerPrefs.GetInt("SavedLevel_L7_Done")==1 )
	   { 
		   GetComponent<AudioSource>().PlayOneShot(ButtonSound); 
		   LoadingBar.enabled=true; 
		   Application.LoadLevel ("Mission8");
	   }
	    
	   else
	   {
		   
		   Debug.Log("You Cant Open This Mission Now");
	   }

	   }
	   
	    /// <summary>
	    /// Gate for Mission9: key L8 must be 1.
	    /// </summary>
	    public virtual void MoveToScne_9() {   if(IntAds)IntAds.SendMessage("ShowInterstitial");
	 
	  if( PlayerPrefs.GetInt("SavedLevel_L8_Done")==1 )
	  {
		   GetComponent<AudioSource>().PlayOneShot(ButtonSound); 
		   LoadingBar.enabled=true; 
		   Application.LoadLevel ("Mission9");
	  }
	    
	   else
	   {
		   
		   Debug.Log("You Cant Open This Mission Now");
	   }
	   }
	  
	   /// <summary>
	   /// Gate for Mission10: key L9 must be 1.
	   /// </summary>
	   public virtual void MoveToScne_10() {   if(IntAds)IntAds.SendMessage("ShowInterstitial");
	
	    if( PlayerPrefs.GetInt("SavedLevel_L9_Done")==1 )
	    {
		   GetComponent<AudioSource>().PlayOneShot(ButtonSound); 
		   LoadingBar.enabled=true; 
		   Application.LoadLevel ("Mission10");
	    }
	    
	   else
	   {
		   
		   Debug.Log("You Cant Open This Mission Now");
	   }
	   }
	   
	   /// <summary>
	   /// Gate for Mission11: key L10 must be 1.
	   /// </summary>
	   public virtual void MoveToScne_11() {   if(IntAds)IntAds.SendMessage("ShowInterstitial");
	  
	  if( PlayerPrefs.GetInt("SavedLevel_L10_Done")==1 )
	  {
		   GetComponent<AudioSource>().PlayOneShot(ButtonSound); 
		   LoadingBar.enabled=true; 
		   Application.LoadLevel ("Mission11");
	  }
	    
	   else
	   {
		   
		   Debug.Log("You Cant Open This Mission Now");
	   }
	  }
	   
	   /// <summary>
	   /// Gate for Mission12: key L11 must be 1.
	   /// </summary>
	   public virtual void MoveToScne_12() {   if(IntAds)IntAds.SendMessage("ShowInterstitial");
	
	    if( PlayerPrefs.GetInt("SavedLevel_L11_Done")==1 )
	    {
		   GetComponent<AudioSource>().PlayOneShot(ButtonSound); 
		   LoadingBar.enabled=true; 
		   Application.LoadLevel ("Mission12");
	    }
	    
	   else
	   {
		   
		   Debug.Log("You Cant Open This Mission Now");
	   }
	   }
    
	   /// <summary>
	   /// Gate for Mission13: key L12 must be 1.
	   /// </summary>
	   public virtual void MoveToScne_13() {   if(IntAds)IntAds.SendMessage("ShowInterstitial");
	  
	   if( PlayerPrefs.GetInt("SavedLevel_L12_Done")==1 )
	   {
		   GetComponent<AudioSource>().PlayOneShot(ButtonSound); 
		   LoadingBar.enabled=true; 
		   Application.LoadLevel ("Mission13");
	   }
	    
	   else
	   {
		   
		   Debug.Log("You Cant Open This Mission Now");
	   }
	   }
	   
	  /// <summary>
	  /// Gate for Mission14: key L13 must be 1.
	  /// </summary>
	  public virtual void MoveToScne_14() {   if(IntAds)IntAds.SendMessage("ShowInterstitial");
	 
	  if( PlayerPrefs.GetInt("SavedLevel_L13_Done")==1 )
	  {
		   GetComponent<AudioSource>().PlayOneShot(ButtonSound); 
		   LoadingBar.enabled=true; 
		   Application.LoadLevel ("Mission14");
	  }
	    
	   else
	   {
		   
		   Debug.Log("You Cant Open This Mission Now");
	   }
	   }
	   
	  /// <summary>
	  /// Gate for Mission15: key L14 must be 1.
	  /// </summary>
	  public virtual void MoveToScne_15() {   if(IntAds)IntAds.SendMessage("ShowInterstitial");
	 
	  if( PlayerPrefs.GetInt("SavedLevel_L14_Done")==1 )
	  {
		   GetComponent<AudioSource>().PlayOneShot(ButtonSound); 
		   LoadingBar.enabled=true; 
		   Application.LoadLevel ("Mission15");
	  }
	    
	   else
	   {
		   
		   Debug.Log("You Cant Open This Mission Now");
	   }
	   }
	   
	   /// <summary>
	   /// Gate for Mission16: key L15 must be 1.
	   /// </summary>
	   public virtual void MoveToScne_16() {   if(IntAds)IntAds.SendMessage("ShowInterstitial");
	 
	   if( PlayerPrefs.GetInt("SavedLevel_L15_Done")==1 )
	   {
		   GetComponent<AudioSource>().PlayOneShot(ButtonSound); 
		   LoadingBar.enabled=true; 
		   Application.LoadLevel ("Mission16");
	   }
	    
	   else
	   {
		   
		   Debug.Log("You Cant Open This Mission Now");
	   }
	   }
	   
	   /// <summary>
	   /// Gate for Mission17: key L16 must be 1.
	   /// </summary>
	   public virtual void MoveToScne_17() {   if(IntAds)IntAds.SendMessage("ShowInterstitial");
	  
	   if( PlayerPrefs.GetInt("SavedLevel_L16_Done")==1 )
	   {
		   GetComponent<AudioSource>().PlayOneShot(ButtonSound); 
		   LoadingBar.enabled=true; 
		   Application.LoadLevel ("Mission17");
	   }
	    
	   else
	   {
		   
		   Debug.Log("You Cant Open This Mission Now");
	   }
	    }
	   
	   /// <summary>
	   /// Gate for Mission18: key L17 must be 1.
	   /// </summary>
	   public virtual void MoveToScne_18() {   if(IntAds)IntAds.SendMessage("ShowInterstitial");
	 
	   if( PlayerPrefs.GetInt("SavedLevel_L17_Done")==1 )
	   {
		   GetComponent<AudioSource>().PlayOneShot(ButtonSound); 
		   LoadingBar.enabled=true; 
		   Application.LoadLevel ("Mission18");
	   }
	    
	   else
	   {
		   
		   Debug.Log("You Cant Open This Mission Now");
	   }
	   }
	   
	   /// <summary>
	   /// Gate for Mission19: key L18 must be 1.
	   /// </summary>
	   public virtual void MoveToScne_19() {   if(IntAds)IntAds.SendMessage("ShowInterstitial");
	 
	   if( PlayerPrefs.GetInt("SavedLevel_L18_Done")==1 )
	   {
		   GetComponent<AudioSource>().PlayOneShot(ButtonSound); 
		   LoadingBar.enabled=true; 
		   Application.LoadLevel ("Mission19");
	   }
	    
	   else
	   {
		   
		   Debug.Log("You Cant Open This Mission Now");
	   }
	    }
	   
	    /// <summary>
	    /// Gate for Mission20: key L19 must be 1.
	    /// </summary>
	    public virtual void MoveToScne_20() {   if(IntAds)IntAds.SendMessage("ShowInterstitial");
	  
	   if( PlayerPrefs.GetInt("SavedLevel_L19_Done")==1 )
	   {
		   GetComponent<AudioSource>().PlayOneShot(ButtonSound); 
		   LoadingBar.enabled=true; 
		   Application.LoadLevel ("Mission20");
	   }
	    
	   else
	   {
		   
		   Debug.Log("You Cant Open This Mission Now");
	   }
	    }
	   
	   /// <summary>
	   /// Gate for Mission21: key L20 must be 1.
	   /// </summary>
	   public virtual void MoveToScne_21() {   if(IntAds)IntAds.SendMessage("ShowInterstitial");
	  
	   if( PlayerPrefs.GetInt("SavedLevel_L20_Done")==1 )
	   {
		   GetComponent<AudioSource>().PlayOneShot(ButtonSound); 
		   LoadingBar.enabled=true; 
		   Application.LoadLevel ("Mission21");
	   }
	    
	   else
	   {
		   
		   Debug.Log("You Cant Open This Mission Now");
	   }
	    }
	   
	   /// <summary>
	   /// Gate for Mission22: key L21 must be 1.
	   /// </summary>
	   public virtual void MoveToScne_22() {   if(IntAds)IntAds.SendMessage("ShowInterstitial");
	  
	  if( PlayerPrefs.GetInt("SavedLevel_L21_Done")==1 )
	  {
		   GetComponent<AudioSource>().PlayOneShot(ButtonSound); 
		   LoadingBar.enabled=true; 
		   Application.LoadLevel ("Mission22");
	  }
	    
	   else
	   {
		   
		   Debug.Log("You Cant Open This Mission Now");
	   }
	   }
	   
	   /// <summary>
	   /// Gate for Mission23: key L22 must be 1.
	   /// </summary>
	   public virtual void MoveToScne_23() {   if(IntAds)IntAds.SendMessage("ShowInterstitial");
	  
	  if( PlayerPrefs.GetInt("SavedLevel_L22_Done")==1 )
	  {
		   GetComponent<AudioSource>().PlayOneShot(ButtonSound); 
		   LoadingBar.enabled=true; 
		   Application.LoadLevel ("Mission23");
	  }
	    
	   else
	   {
		   
		   Debug.Log("You Cant Open This Mission Now");
	   }
	   }
	   
	    /// <summary>
	    /// Gate for Mission24, the last handler: key L23 must be 1. This is the same flag Awake
	    /// uses for LockedSprite[22].
	    /// </summary>
	    public virtual void MoveToScne_24() {   if(IntAds)IntAds.SendMessage("ShowInterstitial");
	
	    if( PlayerPrefs.GetInt("SavedLevel_L23_Done")==1 )
	    {
	   GetComponent<AudioSource>().PlayOneShot(ButtonSound); 
	   LoadingBar.enabled=true; 
	   Application.LoadLevel ("Mission24");
	    }
	    
	   else
	   {
		   
		   Debug.Log("You Cant Open This Mission Now");
	   }
	   }
	   
	   /// <summary>
	   /// Removes every PlayerPrefs key, not just the mission flags. The lock images only reappear
	   /// when this screen's Awake runs again.
	   /// </summary>
	   public virtual void DeletePlayerPrefs() { PlayerPrefs.DeleteAll();  }

}

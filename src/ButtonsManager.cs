/*
 * Drives the in-mission menus. Awake resets the shared static flags and hides the pause button and
 * loading bar. Closing the mission briefing enables pausing, and pause and resume swap the
 * gameplay views with the pause menu. The end-of-mission buttons hide the result canvases, show
 * the loading bar and load the next, same, main or missions scene, most of them after a delay
 * through Invoke by method name. Pause sets Time.timeScale to 0, and because Invoke runs on scaled
 * time, the resume, main menu and missions buttons set it back to 1 before scheduling anything.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ButtonsManager : MonoBehaviour
{
    /// <summary>
    /// These static flags are shared with other scripts and keep their values across scene loads,
    /// which is why Awake sets each one again on every load.
    /// </summary>
    [NonSerialized]
    public static  bool ShowLevelComplete_GUI =  true ;
    [NonSerialized]
    public static  bool HideGuiWhenPause;
    [NonSerialized]
    public static  bool ShowWtsMission =  true ;
    public	 GameObject  CanvasCompleteMenu;
    public	 GameObject  CanvasFailedBullets;
    public	 GameObject  CanvasFailedTimer;
    public	 GameObject  XcloseButton;
    public	 GameObject  IntAds;
    public	 GameObject  PausedMenu;
    public	 bool  GameIsPaused;
    public	 GameObject  AllTextures;
    public	 GameObject  HandAndSniper;
    public	 AudioClip  ButtonSound;
    public	 GameObject  canvas_Slider;
    public	 Image  loadingBar;
    public	 Image  PauseButton;
    public	 GameObject  WtsMissionBG;
    public virtual  void Awake ()
    {
        PauseButton.enabled = false;
        ShowLevelComplete_GUI =  true ;
        HideGuiWhenPause =  false ;
        loadingBar.enabled = false;
        ShowWtsMission =  true ;
    }
    public virtual  void Xclose_Button ()
    {
        Debug . Log ( "alex" ) ;
        XcloseButton.SetActive(false);
        // Clears the shared briefing flag and enables the pause button that Awake disabled.
        ShowWtsMission =  false ;
        WtsMissionBG.SetActive(false);
        PauseButton.enabled = true;
    }
    public virtual  void Pause_button ()
    {
        // Pausing does nothing until zoomIn.WtsMissionHidden is true.
        if ( zoomIn . WtsMissionHidden )
        {
            HideGuiWhenPause =  true ;
            // With timeScale at 0, scaled-time updates and Invoke timers stop until something sets
            // it back to 1.
            Time.timeScale = 0 ;
            canvas_Slider.SetActive(false);
            PausedMenu.SetActive(true);
            AllTextures.SetActive(false);
            HandAndSniper.SetActive(false);
            zoomIn . Zooming =  false ;
        }
    }
    public virtual  void Next_Mission ()
    {
        CanvasCompleteMenu.SetActive(false);
        CanvasFailedBullets.SetActive(false);
        CanvasFailedTimer.SetActive(false);
        loadingBar.enabled = true;
        // Loads by build index, so from scene index 3 this loads index 4.
        Application . LoadLevel ( Application . loadedLevel + 1 ) ;
    }
    public virtual  void Resume_button ()
    {
        // Restored before the Invoke below, since at timeScale 0 the 0.1 second timer would never
        // run out.
        Time.timeScale = 1 ;
        GetComponent<AudioSource>().PlayOneShot(ButtonSound);
        Invoke("Resume", 0.1f);
    }
    public virtual  void GoMainMenu_button ()
    {
        CanvasCompleteMenu.SetActive(false);
        CanvasFailedBullets.SetActive(false);
        CanvasFailedTimer.SetActive(false);
        loadingBar.enabled = true;
        Time.timeScale = 1 ;
        GetComponent<AudioSource>().PlayOneShot(ButtonSound);
        Invoke("MainMenu", 3);
    }
    public virtual  void GoToMissions_Button ()
    {
        CanvasCompleteMenu.SetActive(false);
        CanvasFailedBullets.SetActive(false);
        CanvasFailedTimer.SetActive(false);
        loadingBar.enabled = true;
        Time.timeScale = 1 ;
        GetComponent<AudioSource>().PlayOneShot(ButtonSound);
        Invoke("GoMissions", 3);
    }
    public virtual  void Retry_Button ()
    {
        CanvasCompleteMenu.SetActive(false);
        CanvasFailedBullets.SetActive(false);
        CanvasFailedTimer.SetActive(false);
        loadingBar.enabled = true;
        GetComponent<AudioSource>().PlayOneShot(ButtonSound);
        IntAds.SendMessage("ShowInterstitial");
        Invoke("Retry", 6);
        // Set after the retry is scheduled. Awake in the reloaded scene sets it back to true.
        ShowLevelComplete_GUI =  false ;
    }
    public virtual  void Resume ()
    {
        HideGuiWhenPause =  false ;
        zoomIn . Zooming =  true ;
        PausedMenu.SetActive(false);
        canvas_Slider.SetActive(true);
        AllTextures.SetActive(true);
        // Zoomed is cleared before the check, so the hand and sniper view is reactivated on
        // resume.
        zoomIn . Zoomed =  false ;
        if (!zoomIn.Zoomed) HandAndSniper.SetActive(true); else HandAndSniper.SetActive(false);
    }
    public virtual  void MainMenu ()
    {
        Application . LoadLevel ( "Main" ) ;
    }
    public virtual  void GoMissions ()
    {
        Application . LoadLevel ( "missions" ) ;
    }
    public virtual  void Retry ()
    {
        Application . LoadLevel ( Application . loadedLevel ) ;
    }
    public virtual  void Main ()
    {
    }
}

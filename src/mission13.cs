/*
 * Runs a timed sniper mission in which the player must kill seven soldiers within 45 seconds. Each
 * frame, Update advances the countdown, then checks the out-of-bullets failure, the timeout
 * failure and completion, in that order. The two failure flags let whichever failure fires first
 * hold back the other failure panel and the completion sequence. Result panels appear after a
 * two-second delay, through Invoke or a coroutine wait. FixedUpdate only refreshes the HUD and
 * briefing text from the timer, the static kill counter and Shoot's bullet count, and Values_Awake
 * resets the static flags shared with other scripts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

[System.Serializable]
public class Mission13 : MonoBehaviour
{
	public bool ShowAds = true;
	
	public GameObject canvasSlider;
	
	private float UsedTimer;
	
	/// <summary>
	/// Used only to build the briefing text; the real countdown is Timer, so the two have to be
	/// changed together.
	/// </summary>
	private int TimerMission13 = 45;

	public GameObject Jedar;
	
	public GameObject MissionCompletePanel;
	public GameObject MissionFailedTimerOut;
	public GameObject MissionFailedBulletsOut;
	
	public GameObject WtsMissionBg;
	
	public static bool ShowDownGUI;
	
	public GameObject smalljedar;
	public GameObject JedarAroundMe;


	public GameObject TexturesObject;
	public GameObject SniperObject;
	public GameObject HandObj;
	
	
	public bool MissionFailed;
	
	
	public Text BulletNumText;
	public Text TimerText;
	
	public Text WtsMissionText;
	
	public Text KilledText;
	
	public Text CurrentScoreText;
	public Text BestScoreText;
	
	public Text UsedTimeText;
	public Text UsedBulletsText;
	
	/// <summary>
	/// Countdown in seconds, decremented in StartTimerFN and clamped at zero; whatever remains
	/// feeds the score.
	/// </summary>
	private float Timer = 45f;
	
	private int soldierMustKilled = 7;
	/// <summary>
	/// Static so that other scripts can count kills; Values_Awake sets it back to zero because
	/// static values persist across scene loads.
	/// </summary>
	public static int KilledSoldier;
	
	public bool TimerCountingNow = true;
	
	public float TimerScore;
	public int BulletsScore;
	
	public int ScoreSumation;
	
	public bool ShowGUI = false;
	
	/// <summary>
	/// Set when the timeout failure triggers; with FailedBulletsBox it keeps the other failure
	/// panel and the completion sequence from also starting.
	/// </summary>
	public bool FailedTimerBox = false;
	public bool FailedBulletsBox = false;
	
	public void Awake()
	{
	Values_Awake();
	
	}

	public void Update ()
	{
	    StartTimerFN();
	    LevelFailedBulletsFN();	
	    LevelFailedTimerFN();	
	    StartCoroutine(LevelCompleteFN());	
	}
	
	public void LevelFailedBulletsFN()
	{
	// Fires only when fewer than soldierMustKilled - 1 soldiers are dead: with 7 required and no
	// bullets left, 5 kills fail here but 6 kills do not.
	if(Shoot.BulletNum <= 0 && KilledSoldier < soldierMustKilled - 1)
	{
	TimerCountingNow = false;
	FailedBulletsBox = true;
	
	
	canvasSlider.SetActive(false);
	
	
	if(!FailedTimerBox)
	Invoke("FailedBulletsOut" , 2);
	}
	}
	
	/// <summary>
	/// Runs two seconds after the bullet failure; it blocks shooting, hides the scope and hand, and
	/// stops both breathing animations.
	/// </summary>
	public void FailedBulletsOut()
	{	
	DisableShoot.LevelFailedVar = true;	
	
	HideTexturesAndObjects();
	
	MissionFailedBulletsOut.SetActive(true);
	
	MissionFailed = true;
	
	ShowDownGUI = false;
	
	zoomIn.Zooming = false;
	
	GetComponent<Animation>().Stop("Breathing");
	GetComponent<Animation>().Stop("BreathZoom");
	
	}
	
	public void LevelFailedTimerFN()
	{
	// Once time is up, the wall is hidden and the tank and soldiers are told to escape, whether or
	// not the kill target was met.
	if(Timer <= 0)
		{
		Jedar.SetActive(false);
		
		TranslateTankT90.EscabeTime = true;
		TranslateSoldier.EscabeTime = true;
		}
	
	
	if(Timer <= 0 && KilledSoldier < soldierMustKilled)
	{
	TimerCountingNow = false;
	
	DisableShoot.LevelFailedVar = true;
	
	FailedTimerBox = true;
	
	
	canvasSlider.SetActive(false);
	
	if(!FailedBulletsBox)
	Invoke("FailedTimeOut" , 2);
	}
	}
	
	public void FailedTimeOut()
	{
	
	HideTexturesAndObjects();
	
	MissionFailedTimerOut.SetActive(true);
	
	
	smalljedar.SetActive(false);
	JedarAroundMe.SetActive(true);
	
	MissionFailed = true;
	
	ShowDownGUI = false;
	
	zoomIn.Zooming = false;
	
	GetComponent<Animation>().Stop("Breathing");
	GetComponent<Animation>().Stop("BreathZoom");
	
	}
	
	public void StartTimerFN()
	{
		// The countdown stays frozen while the briefing is shown, and Values_Awake turns the
		// briefing on.
		if (!ButtonsManager.ShowWtsMission)
		{
	
		if(TimerCountingNow)
		{
		
			Timer -= Time.deltaTime;
			
			UsedTimer += Time.deltaTime;
			
		
			if(Timer <= 0){Timer = 0;}
	
	
		}//if(TimerCountingNow)
	
		}//!ButtonsManager.ShowWtsMission
	
	}//function StartTimerFN()
	
	public IEnumerator LevelCompleteFN()
	{
	
	 // The failure flags are checked before the two-second wait, so a failure set during that wait
	 // does not cancel the completion steps.
	 if(KilledSoldier == soldierMustKilled)
	 {

	
	TimerCountingNow = false;
	
	
	if(!FailedTimerBox) 
	{
	
	if(!FailedBulletsBox) 
	{
	
	yield return new WaitForSeconds (2);
	
	Scoring();
	
	
	canvasSlider.SetActive(false);
	
	MissionCompletePanel.SetActive(true);

	HideTexturesAndObjects();
	
	DisableShoot.Levelfinished = true;
	
	ShowGUI = true;
	
	ShowDownGUI = true;
	
	Shoot.LevelIsEnd = true;
	
	zoomIn.Zooming = false;
	
	GetComponent<Animation>().Stop("Breathing");
	GetComponent<Animation>().Stop("BreathZoom");
	
	// PlayerPrefs.GetInt returns 0 for a key that does not exist, so the first completion with a
	// positive score is saved.
	if(PlayerPrefs.GetInt("BestScoreL13") < ScoreSumation)
	PlayerPrefs.SetInt("BestScoreL13" , ScoreSumation);
	
	
	
	GoLevel14.LevelIsDone = true;
	PlayerPrefs.SetInt("SavedLevel_L13_Done" , 1);	
	}//!FailedBulletsBox
	}//!FailedTimerBox
	}//if(KilledSoldier == soldierMustKilled)
	}
	
	public void Scoring()
	{
		// Example: 12.5 seconds left and 3 bullets give 125 + 30 = 155.
		if(!(Timer < 0))
		{
		TimerScore = Timer * 10;
		BulletsScore = Shoot.BulletNum * 10;
		
		ScoreSumation = (int)(TimerScore + BulletsScore);
		}
	}
	
	public void Values_Awake()
	{
	canvasSlider.SetActive(true);
	
		ShowAds = true;


	// Restores normal time flow in case a previous screen changed Time.timeScale.
	Time.timeScale = 1;
	ShowDownGUI = false;
	
	UsedTimer = 0;
	
	WtsMissionBg.SetActive(true);
	
	ButtonsManager.ShowWtsMission = true;
	
	MissionFailedBulletsOut.SetActive(false);
	MissionFailedTimerOut.SetActive(false);
	
	ShowGUI = false;
	
	TexturesObject.SetActive(true);
	SniperObject.SetActive(true);
	HandObj.SetActive(true);
		
	MissionCompletePanel.SetActive(false);
	
	KilledSoldier = 0;
	
	soldierMustKilled = 7;
	
	TimerScore = 0;
	BulletsScore = 0;
	ScoreSumation = 0;
	
	DisableShoot.LevelFailedVar = false;
	DisableShoot.Levelfinished = false;
	
	TimerCountingNow = true;
	
	
	}
		
	public void HideTexturesAndObjects()
	{
	TexturesObject.SetActive(false);
	SniperObject.SetActive(false);
	HandObj.SetActive(false);	
	}
	
	public void FixedUpdate()
	{
	
	if(! ShowDownGUI && !MissionFailed && !ButtonsManager.HideGuiWhenPause)
	TimerText.text = "" + Timer.ToString("f2");
	
	if(! ShowDownGUI && !MissionFailed && !ButtonsManager.HideGuiWhenPause)
	{
	KilledText.text = "" + KilledSoldier + "/" + soldierMustKilled;
	
	BulletNumText.text = "" + Shoot.BulletNum;
	}
	
	if(zoomIn.ShowNumbers && ShowDownGUI && ButtonsManager.ShowLevelComplete_GUI)
		{

		CurrentScoreText.text = "" + "Current Score : " +  ScoreSumation.ToString("f0");
		BestScoreText.text = "Your Best Score : " +  PlayerPrefs.GetInt("BestScoreL13").ToString();

		}
	
	if(zoomIn.ShowNumbers && ShowGUI && ButtonsManager.ShowLevelComplete_GUI)
		{
		UsedTimeText.text = "Used Time : " +  UsedTimer.ToString("f0");
		UsedBulletsText.text = "Used Bullets : " +  Shoot.UsedBulletsNum.ToString();	
		}//if showgui
		
	
	if(ButtonsManager.ShowWtsMission)
	{
	zoomIn.WtsMissionHidden = false;
	Shoot.WtsMissionHidden = false;
	
	
	
	WtsMissionBg.SetActive(true);
	// With the default values this reads " You have only 45 Seconds to kill 7 Soldiers ".
	WtsMissionText.text = "" + " You have only " + TimerMission13.ToString()+ " Seconds " + "to kill " + soldierMustKilled.ToString() + " Soldiers ";
			
	}
	else
	{
	WtsMissionBg.SetActive(false);
	zoomIn.WtsMissionHidden = true;
	Shoot.WtsMissionHidden = true;
	}
	
	
	}//function FixedUpdate()

}

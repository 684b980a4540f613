/*
 * Runs a timed sniper mission of 25 seconds in which six soldiers must be killed. Update counts
 * the timer down while the briefing is closed, then runs the bullet check, the timer check and the
 * success check in that order. Each failure schedules its panel after two seconds, and the flag of
 * the first failure blocks the other one. On success the score is computed, the best score for
 * this level is kept in PlayerPrefs and the next level is unlocked. FixedUpdate writes the HUD and
 * briefing texts.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

[Serializable]
public class Mission18 : MonoBehaviour
{
	public bool ShowAds = true;
	public GameObject canvasSlider;
	private float  UsedTimer = 0;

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
    public bool MissionFailed = false;
    public Text BulletNumText;
    public Text TimerText;
    public Text WtsMissionText;
    public Text KilledText;
    public Text CurrentScoreText;
    public Text BestScoreText;
    public Text UsedTimeText;
    public Text UsedBulletsText;
    /// <summary>
    /// Used only in the briefing text; Timer holds the real countdown and starts at the same 25.
    /// </summary>
    int TimerMission18 = 25;
    float Timer = 25;
    int soldierMustKilled = 6;
    /// <summary>
    /// A static counter shared across instances; Values_Awake sets it to zero at scene start.
    /// </summary>
    public static int KilledSoldier;
    public bool TimerCountingNow = true;
    public float TimerScore;
    public int BulletsScore;
    public int ScoreSumation;
    public bool ShowGUI;
    public bool FailedTimerBox;
    public bool FailedBulletsBox;

public void Awake () { Values_Awake(); }

//_________________________________

public void Update () 
{
	StartTimerFN ();
	LevelFailedBulletsFN ();
	LevelFailedTimerFN ();
	// Starts LevelCompleteFN once per frame; it does nothing until the kill count matches.
	StartCoroutine (LevelCompleteFN ());
}

//_________________________________

public void LevelFailedBulletsFN ()
{
	// With six required, the bullet failure triggers only at four kills or fewer; at five kills
	// with an empty magazine the timer decides.
	if (Shoot.BulletNum <= 0 && KilledSoldier < soldierMustKilled - 1)
	{
		TimerCountingNow = false;
		FailedBulletsBox = true;
		canvasSlider.SetActive(false);
		if (!FailedTimerBox)
			Invoke ("FailedBulletsOut" , 2);
	}
}
public void FailedBulletsOut ()
{
	DisableShoot.LevelFailedVar = true;
	HideTexturesAndObjects ();
	MissionFailedBulletsOut.SetActive (true);
	MissionFailed = true;
	ShowDownGUI = false;
	zoomIn.Zooming = false;
	GetComponent<Animation>().Stop("Breathing");
	GetComponent<Animation>().Stop("BreathZoom");
}
//______________________
public void LevelFailedTimerFN ()
{
	if (Timer <= 0)
	{
		Jedar.SetActive (false);
		TranslateTankT90.EscabeTime = true;
		TranslateSoldier.EscabeTime = true;
	}
	if (Timer <= 0 && KilledSoldier < soldierMustKilled)
	{
		TimerCountingNow = false;
		DisableShoot.LevelFailedVar = true;
		FailedTimerBox = true;
		canvasSlider.SetActive (false);
		// If the bullet failure came first, its panel stays and this one is skipped.
		if (!FailedBulletsBox)
			Invoke ("FailedTimeOut" , 2);
	}
}
public void FailedTimeOut ()
{
	HideTexturesAndObjects ();
	MissionFailedTimerOut.SetActive (true);
	smalljedar.SetActive (false);
	JedarAroundMe.SetActive (true);
	MissionFailed = true;
	ShowDownGUI = false;
	zoomIn.Zooming = false;
	GetComponent<Animation>().Stop("Breathing");
	GetComponent<Animation>().Stop("BreathZoom");
}
//______________________
public void StartTimerFN ()
{
	// The countdown and the used-time tally advance together, so UsedTimer equals the seconds
	// spent outside the briefing.
	if (ButtonsManager.ShowWtsMission == false && TimerCountingNow == true)
	{
		Timer -= Time.deltaTime;
		UsedTimer += Time.deltaTime;
		if (Timer <= 0)
			Timer = 0;
	}
}
//_________________________________

public IEnumerator LevelCompleteFN ()
{
	// Only an exact count of six ends the mission with success.
	if (KilledSoldier == soldierMustKilled)
	{
		TimerCountingNow = false;
		if (!FailedTimerBox && !FailedBulletsBox)
		{
			// The two-second wait comes before scoring, but the timer was already stopped above,
			// so the score uses the time at the last kill.
			yield return new WaitForSeconds (2);
			Scoring ();
			canvasSlider.SetActive(false);
			MissionCompletePanel.SetActive (true);
			HideTexturesAndObjects ();
			DisableShoot.Levelfinished = true;
			ShowGUI = true;
			ShowDownGUI = true;
			Shoot.LevelIsEnd = true;
			zoomIn.Zooming = false;
			GetComponent<Animation>().Stop("Breathing");
			GetComponent<Animation>().Stop("BreathZoom");
			if (PlayerPrefs.GetInt("BestScoreL18")< ScoreSumation)
				PlayerPrefs.SetInt("BestScoreL18" , ScoreSumation);
			// Unlocks the next level both for this session and in saved progress.
			GoLevel19.LevelIsDone = true;
			PlayerPrefs.SetInt("SavedLevel_L18_Done" , 1);
		}
	}
}
//_________________________________

public void Scoring ()
{
	if (Timer >= 0)
	{
		// For example, 7.25 seconds and 4 bullets left give 72.5 + 40, truncated to 112.
		TimerScore = Timer * 10;
		BulletsScore = Shoot.BulletNum * 10;
		ScoreSumation = (int)(TimerScore + BulletsScore);
	}
}
//____________________________

public void Values_Awake ()
{
	canvasSlider.SetActive(true);
	ShowAds = true;
	Time.timeScale = 1;
	ShowDownGUI = false;
	UsedTimer = 0;
	WtsMissionBg.SetActive (true);
	ButtonsManager.ShowWtsMission = true;
	MissionFailedBulletsOut.SetActive(false);
	MissionFailedTimerOut.SetActive(false);
	ShowGUI = false;
	TexturesObject.SetActive (true);
	SniperObject.SetActive (true);
	HandObj.SetActive (true);
	MissionCompletePanel.SetActive (false);
	KilledSoldier = 0;
	// Required kills are reset here as well as in the field initializer, so both values must
	// match.
	soldierMustKilled = 6;
	TimerScore = 0;
	BulletsScore = 0;
	ScoreSumation = 0;
	DisableShoot.LevelFailedVar = false;
	DisableShoot.Levelfinished = false;
	TimerCountingNow = true;
}

//_________________________________

public void HideTexturesAndObjects ()
{
	TexturesObject.SetActive (false);
	SniperObject.SetActive (false);
	HandObj.SetActive (false);
}

//_________________________________

public void FixedUpdate()
{
	if (!ShowDownGUI  && !MissionFailed  && ButtonsManager.HideGuiWhenPause == false)
		TimerText.text =(String.Empty) + Timer.ToString("f2");

	
	if (!ShowDownGUI  && !MissionFailed   && ButtonsManager.HideGuiWhenPause == false)
	{
		KilledText.text =(String.Empty) + KilledSoldier + "/" + soldierMustKilled;
		BulletNumText.text =(String.Empty) + Shoot.BulletNum;
	}

	if (zoomIn.ShowNumbers == true && ShowDownGUI == true && ButtonsManager.ShowLevelComplete_GUI == true)
	{
		CurrentScoreText.text =(String.Empty) + "Current Score : " + ScoreSumation.ToString("f0");
		BestScoreText.text = "Your Best Score : " + PlayerPrefs.GetInt("BestScoreL18").ToString();
	}
	// Used time is shown to the nearest whole second.
	if (zoomIn.ShowNumbers == true && ShowGUI == true && ButtonsManager.ShowLevelComplete_GUI == true)
	{
		UsedTimeText.text = "Used Time : " + UsedTimer.ToString("f0");
		UsedBulletsText.text = "Used Bullets : " + Shoot.UsedBulletsNum;
	}
	
	if (ButtonsManager.ShowWtsMission == true)
	{
		zoomIn.WtsMissionHidden = false;
		Shoot.WtsMissionHidden = false;
		WtsMissionBg.SetActive (true);
		WtsMissionText.text = " You have only " + TimerMission18 + " Seconds "
							+ "to kill " + soldierMustKilled + " Soldiers ";
	}
	else
	{
		WtsMissionBg.SetActive (false);
		zoomIn.WtsMissionHidden = true;
		Shoot.WtsMissionHidden = true;
	}
}
}

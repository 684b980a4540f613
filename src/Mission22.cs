/*
 * Runs one timed sniper mission. Each frame Update counts the clock down, checks for running out
 * of bullets, then checks for running out of time, then starts a completion check. FixedUpdate
 * writes the counters, scores and briefing text to the UI. Kills arrive through the static
 * KilledSoldier, and the outcome reaches other scripts through static flags on DisableShoot,
 * Shoot, zoomIn and GoLevel23. Each outcome sets its flags at once and shows its panel two seconds
 * later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

[System.Serializable]
public class Mission22 : MonoBehaviour
{
	public  bool ShowAds = true;
	public  GameObject canvasSlider;
	private float UsedTimer;
	// ======== START OF TIMER =============
	private  int TimerMission22 = 60;
	private float Timer = 60;
	public GameObject Jedar;
	// ========= END OF TINER =============

	// ===== DOWN GUI ======================
	public GameObject MissionCompletePanel;
	public GameObject MissionFailedTimerOut;
	public GameObject MissionFailedBulletsOut;
	public GameObject WtsMissionBg;
	[System.NonSerialized]
	public static bool ShowDownGUI = false;
	// ===== DOWN GUI ======================

	// ======= START OF MISSION 1 ==========
	private  int soldierMustKilled = 8;
	[System.NonSerialized]
	public static int KilledSoldier = 0;    // this value is got from zoom in script been excuted when soldier is killed
	public  bool TimerCountingNow = true;
	public GameObject smalljedar;
	public GameObject JedarAroundMe;
	public GameObject TexturesObject;
	public GameObject SniperObject;
	public GameObject HandObj;
	public  bool MissionFailed = false;

	// =========UI===========================
	public Text BulletNumText;
	public Text TimerText;
	public Text WtsMissionText;
	public Text KilledText;
	public Text CurrentScoreText;
	public Text BestScoreText;
	public Text UsedTimeText;
	public Text UsedBulletsText;

	// ========values for score===========
	public float TimerScore = 0;
	public int BulletsScore = 0;
	public int ScoreSumation = 0;
	public bool ShowGUI = false;
	public bool FailedTimerBox = false;
	public bool FailedBulletsBox = false;
	// ======= END OF MISSION 1 ==========

	public virtual void Awake()
	{
		Values_Awake();
	}

    public virtual void Update ()
    {
        StartTimerFN();
        LevelFailedBulletsFN();
		LevelFailedTimerFN ();
		// A new LevelCompleteFN coroutine is started every frame, and any started while the kill
		// target is met waits two seconds before finishing the mission.
		StartCoroutine ( LevelCompleteFN() );
    }

	public virtual void LevelFailedBulletsFN() 
	{
		// Out of bullets counts as failure only below the target minus one: with the target of 8,
		// running dry at 6 kills fails, but at 7 kills it does not.
		if (Shoot.BulletNum <= 0 && KilledSoldier < (soldierMustKilled-1))
		{
			TimerCountingNow = false;
			FailedBulletsBox = true;
			canvasSlider.SetActive (false);

			// This check runs before the timer check in Update, so when both run out in one frame
			// the bullets panel is scheduled and the timer check then skips its own.
			if (FailedTimerBox == false) // when enpug the two conditions is the first is executed 
				Invoke("FailedBulletsOut",  2);
		}
	}

	public virtual void FailedBulletsOut()
	{
		// The timer path already set this flag in LevelFailedTimerFN, but running out of bullets
		// only sets it here, two seconds after the check.
		DisableShoot.LevelFailedVar = true;
		HideTexturesAndObjects();
		MissionFailedBulletsOut.SetActive (true);
		MissionFailed = true;
		ShowDownGUI = false;
		zoomIn.Zooming = false;
		GetComponent<Animation> ().Stop ("Breathing");
		GetComponent<Animation> ().Stop ("BreathZoom");
	}

	public virtual void LevelFailedTimerFN ()
	{
		// Once time is up, Jedar is hidden and the tank and soldier escape flags are set whether
		// or not the target was reached.
		if(Timer <= 0)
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

			if (FailedBulletsBox == false)  // when enpug the two conditions is the first is executed 
			Invoke("FailedTimeOut",  2);
		}
	}

	public virtual void FailedTimeOut()
	{
		HideTexturesAndObjects ();
		MissionFailedTimerOut.SetActive (true);
		smalljedar.SetActive (false);
		JedarAroundMe.SetActive (true);
		MissionFailed = true;
		ShowDownGUI = false;
		zoomIn.Zooming = false;
		GetComponent<Animation> ().Stop ("Breathing");
		GetComponent<Animation> ().Stop ("BreathZoom");
	}

    public virtual void StartTimerFN ()
    {
		// The clock holds still while the briefing is shown or once an outcome stops it, and it is
		// clamped at zero, so Timer never goes negative.
		if (ButtonsManager.ShowWtsMission == false && TimerCountingNow == true) 
        {
            Timer -= Time.deltaTime;
			UsedTimer += Time.deltaTime;
            if (Timer <= 0) Timer = 0;
		}
    }

	public virtual IEnumerator LevelCompleteFN ()
	{
		if (KilledSoldier == soldierMustKilled)
		{
			// Freezing the clock here means the score taken two seconds later uses the time left
			// at the last kill.
			TimerCountingNow = false;
			if (FailedTimerBox == false && FailedBulletsBox == false) 
			{
				yield return new WaitForSeconds (2);
				Scoring();
				canvasSlider.SetActive (false);
				MissionCompletePanel.SetActive (true);;
				HideTexturesAndObjects ();
				DisableShoot.Levelfinished = true;
				ShowGUI = true;
				ShowDownGUI = true;
				Shoot.LevelIsEnd = true;
				zoomIn.Zooming = false;
				GetComponent<Animation> ().Stop ("Breathing");
				GetComponent<Animation> ().Stop ("BreathZoom");
				// PlayerPrefs.GetInt gives 0 for a missing key, so the first positive score is
				// always stored as the best.
				if (PlayerPrefs.GetInt ("BestScoreL22") < ScoreSumation)
					PlayerPrefs.SetInt ("BestScoreL22", ScoreSumation);

				GoLevel23.LevelIsDone = true;
				PlayerPrefs.SetInt ("SavedLevel_L22_Done", 1);
			}
		}
	}

	public virtual void Scoring()
	{
		if(Timer >= 0)
		{
			// Each second and each bullet left is worth 10 points, and the sum is truncated: 12.37
			// s and 3 bullets give 123.7 + 30 = 153.7, stored as 153.
			TimerScore = Timer * 10;
			BulletsScore = (Shoot.BulletNum * 10);
			ScoreSumation = (int)(TimerScore + BulletsScore);
		}
	}

	public virtual void Values_Awake() //************************** this function to rest counters the first time with intger*****************
	{
		canvasSlider.SetActive (true);
		ShowAds = true;

        // Restores normal time scale and zeroes statics left from an earlier run, and shows the
        // briefing so the clock waits until it is dismissed.
        Time.timeScale = 1;
		ShowDownGUI = false;

		UsedTimer = 0;

		WtsMissionBg.SetActive (true);
        ButtonsManager.ShowWtsMission = true;
	    
		MissionFailedBulletsOut.SetActive (false);
        MissionFailedTimerOut.SetActive (false);

		ShowGUI = false;

		// ===== start objects
		TexturesObject.SetActive (true);
		SniperObject.SetActive (true);
		HandObj.SetActive (true);
		MissionCompletePanel.SetActive (false);
		KilledSoldier = 0;


		soldierMustKilled = 8;
		TimerScore = 0;
		BulletsScore = 0;
		ScoreSumation = 0;
		DisableShoot.LevelFailedVar = false;
		DisableShoot.Levelfinished = false;
		TimerCountingNow = true;
	}

	public virtual void HideTexturesAndObjects()
	{
		TexturesObject.SetActive (false);
		SniperObject.SetActive (false);
		HandObj.SetActive (false);
	}


    public virtual void FixedUpdate()
    {
		if (ShowDownGUI == false && MissionFailed == false && ButtonsManager.HideGuiWhenPause == false) {
			// The in-play counters stop refreshing once the mission is won or failed, or while
			// HideGuiWhenPause is set.
			TimerText.text = ""+ Timer.ToString ("f2");
		}

		if (ShowDownGUI == false && MissionFailed == false && ButtonsManager.HideGuiWhenPause == false) {
			KilledText.text = "" + KilledSoldier + "/" + soldierMustKilled;
			BulletNumText.text = "" + Shoot.BulletNum;
		}

		if (zoomIn.ShowNumbers == true && ShowDownGUI == true && ButtonsManager.ShowLevelComplete_GUI == true) {
			CurrentScoreText.text = "" + "Current Score : "+ScoreSumation.ToString("f0");
			BestScoreText.text = "Your Best Score : " + PlayerPrefs.GetInt ("BestScoreL22").ToString();
		}

		if (zoomIn.ShowNumbers == true && ShowGUI == true && ButtonsManager.ShowLevelComplete_GUI == true) {
			UsedTimeText.text = "Used Time : " + UsedTimer.ToString("f0");
			UsedBulletsText.text = "Used Bullets : " + Shoot.UsedBulletsNum.ToString();
		}

		if (ButtonsManager.ShowWtsMission == true) {
			zoomIn.WtsMissionHidden = false;
			Shoot.WtsMissionHidden = false;
            
			WtsMissionBg.SetActive (true);
            WtsMissionText.text = "" + " You have only " + TimerMission22.ToString() + " Seconds " + "to kill " + soldierMustKilled.ToString() + " Soldiers ";
		}
		else {
			WtsMissionBg.SetActive (false);
			zoomIn.WtsMissionHidden = true;
			Shoot.WtsMissionHidden = true;
		}
			
    }




}

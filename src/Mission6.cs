/*
 * Runs a timed sniper mission in which the player must kill 3 soldiers within 30 seconds without
 * running out of bullets. Awake resets the shared static flags and the panels. Each frame, Update
 * advances the countdown and then checks for a bullet failure, a time failure and completion, in
 * that order. FixedUpdate refreshes the on-screen texts. Kill and bullet counts are read from
 * statics on other classes. Failure and completion each hide the sniper view, stop the breathing
 * animations and show one result panel after a two second delay.
 */
using System;
using UnityEngine;

[Serializable]
public class Mission6 : MonoBehaviour
	{
	public bool ShowAds = true;
	public GameObject canvasSlider;
	
	private float UsedTimer= 0;
	
	/// <summary>
	/// Used only in the briefing text. The countdown starts from Timer, so the two values must be
	/// changed together.
	/// </summary>
	private int TimerMission6 = 30;
	
	public GameObject Jedar;
	
	public GameObject MissionCompletePanel;
	
	public GameObject MissionFailedTimerOut;
	
	public GameObject MissionFailedBulletsOut;
	
	public GameObject WtsMissionBg;
	
	/// <summary>
	/// Static, so it is shared with other scripts and outlives this component. Values_Awake clears
	/// it for each new run.
	/// </summary>
	[NonSerialized()]
	public static bool ShowDownGUI = false;
	
	public GameObject smalljedar;
	
	public GameObject JedarAroundMe;
	
	public GameObject TexturesObject;
	
	public GameObject SniperObject;
	
	public GameObject HandObj;
	
	public bool MissionFailed;
	
	public UnityEngine.UI.Text BulletNumText;
	
	public UnityEngine.UI.Text TimerText;
	
	public UnityEngine.UI.Text WtsMissionText;
	
	public UnityEngine.UI.Text KilledText;
	
	public UnityEngine.UI.Text CurrentScoreText;
	
	public UnityEngine.UI.Text BestScoreText;
	
	public UnityEngine.UI.Text UsedTimeText;
	
	public UnityEngine.UI.Text UsedBulletsText;
	
	private float Timer = 30f;
	
	/// <summary>
	/// Values_Awake sets this to 3 again, so that assignment decides the target.
	/// </summary>
	private int soldierMustKilled = 3;
	
	/// <summary>
	/// Nothing in this class increments it. Completion requires it to equal soldierMustKilled
	/// exactly.
	/// </summary>
	[NonSerialized()]
	public static int KilledSoldier = 0;
	
	public bool TimerCountingNow = true;
	
	public float TimerScore = 0;
	
	public int BulletsScore = 0;
	
	public int ScoreSumation = 0;
	
	public bool ShowGUI = false;
	
	public bool FailedTimerBox = false;
	
	public bool FailedBulletsBox = false;

	public virtual void Awake()
				{
		Values_Awake();
	}
	
	public virtual void Update()
				{
		StartTimerFN();
		LevelFailedBulletsFN();
		LevelFailedTimerFN();
		// A new coroutine is started every frame. It does nothing until the kill target is
		// reached.
		StartCoroutine(LevelCompleteFN());
	}
	
	public virtual void LevelFailedBulletsFN()
				{
		// Fails only when fewer than soldierMustKilled - 1 kills are in. With the target of 3,
		// running out of bullets at 2 kills does not fail here, so the timer decides that run.
		if (Shoot.BulletNum <= 0 && KilledSoldier < (soldierMustKilled - 1))
		{
			TimerCountingNow = false;
			FailedBulletsBox = true;
			canvasSlider.SetActive(false);
			// If the time-out failure already set its flag, its panel is shown and this one is not
			// scheduled.
			if (!FailedTimerBox)
			{
				Invoke("FailedBulletsOut", 2);
			}
		}
	}
	
	public virtual void FailedBulletsOut()
				{
		//to stop the effect of Shoot Script	
		DisableShoot.LevelFailedVar = true;
		
		HideTexturesAndObjects();
		
		MissionFailedBulletsOut.SetActive(true);
		
		MissionFailed = true;
		
		ShowDownGUI = false;
		zoomIn.Zooming = false;
		((Animation)GetComponent(typeof(Animation))).Stop("Breathing");
		((Animation)GetComponent(typeof(Animation))).Stop("BreathZoom");
	}
	
	public virtual void LevelFailedTimerFN()
				{
		// At zero the tank and soldiers get their escape flags even if the mission is already won.
		if (Timer <= 0)
		{
			Jedar.SetActive(false);
			TranslateTankT90.EscabeTime = true;
			TranslateSoldier.EscabeTime = true;
		}
		if (Timer <= 0 && KilledSoldier < soldierMustKilled)
		{
			TimerCountingNow = false;
			DisableShoot.LevelFailedVar = true;
			FailedTimerBox = true;
			canvasSlider.SetActive(false);
			// Mirrors the check in LevelFailedBulletsFN, so only the first failure shows its
			// panel.
			if (!FailedBulletsBox)
			{
				Invoke("FailedTimeOut", 2);
			}
		}
	}
	
	public virtual void FailedTimeOut()
				{
		HideTexturesAndObjects();
		
		MissionFailedTimerOut.SetActive(true);
		
		smalljedar.SetActive(false);
		JedarAroundMe.SetActive(true);
		
		MissionFailed = true;
		
		ShowDownGUI = false;
		zoomIn.Zooming = false;
		((Animation)GetComponent(typeof(Animation))).Stop("Breathing");
		((Animation)GetComponent(typeof(Animation))).Stop("BreathZoom");
	}
	
	public virtual void StartTimerFN()
				{
		// The clock stays frozen while the briefing panel is open and after an end state clears
		// TimerCountingNow.
		if (!ButtonsManager.ShowWtsMission && TimerCountingNow)
		{
			Timer -= Time.deltaTime;
			
			this.UsedTimer += Time.deltaTime;
			
			// Clamping keeps the displayed time and the time score from going negative.
			if (Timer <= 0)
			{
				Timer = 0;
			}
		}
	}
	
	public virtual System.Collections.IEnumerator LevelCompleteFN()
				{
		if (KilledSoldier == soldierMustKilled)
		{
			TimerCountingNow = false;
			// A run that has already failed by time or bullets cannot also complete.
			if (!FailedTimerBox && !FailedBulletsBox)
			{
				yield return new WaitForSeconds(2);
				
				Scoring();
				
				canvasSlider.SetActive(false);
				
				MissionCompletePanel.SetActive(true);
				
				HideTexturesAndObjects();
				
				DisableShoot.Levelfinished = true;
				
				ShowGUI = true;
				
				ShowDownGUI = true;
				Shoot.LevelIsEnd = true;
				zoomIn.Zooming = false;
				((Animation)GetComponent(typeof(Animation))).Stop("Breathing");
				((Animation)GetComponent(typeof(Animation))).Stop("BreathZoom");
				
				// GetInt returns 0 for a missing key, so the first completion with a positive
				// score is stored as the best.
				if (PlayerPrefs.GetInt("BestScoreL6") < ScoreSumation)
				{
					PlayerPrefs.SetInt("BestScoreL6", ScoreSumation);
				}
				
				PlayerPrefs.SetInt("SavedLevel_L6_Done", 1);
			}
		}
	}
	
	public virtual void Scoring()
				{
		
		// Example: 12.5 seconds left and 4 bullets gives 125 + 40 = 165, truncated to int.
		if (Timer >= 0)
		{
			TimerScore = Timer * 10;
			
			BulletsScore = Shoot.BulletNum * 10;
			
			ScoreSumation = (int)(TimerScore + BulletsScore);
		}
	}
	
	public virtual void Values_Awake()
				{
		canvasSlider.SetActive(true);
		ShowAds = true;
		
		// timeScale is global and persists across scene loads, so it is restored to normal speed
		// here.
		Time.timeScale = 1f;
		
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
		
		// Statics keep their values when the scene reloads, so the kill count is reset on every
		// Awake.
		KilledSoldier = 0;
		soldierMustKilled = 3;
		
		TimerScore = 0;
		BulletsScore = 0;
		ScoreSumation = 0;
		
		DisableShoot.LevelFailedVar = false;
		DisableShoot.Levelfinished = false;
		
		TimerCountingNow = true;
	}
	
	public virtual void HideTexturesAndObjects()
				{
		TexturesObject.SetActive(false);
		SniperObject.SetActive(false);
		HandObj.SetActive(false);
	}
	
	public virtual void FixedUpdate()
				{
		if (!ShowDownGUI && !MissionFailed && !ButtonsManager.HideGuiWhenPause)
		{
			// These texts stop updating once the result screen shows or while
			// ButtonsManager.HideGuiWhenPause is set.
			TimerText.text = string.Empty + Timer.ToString("f2");
		}
		
		if (!ShowDownGUI && !MissionFailed && !ButtonsManager.HideGuiWhenPause)
		{
			KilledText.text = string.Empty + KilledSoldier + "/" + soldierMustKilled;
			
			BulletNumText.text = string.Empty + Shoot.BulletNum;
		}

		if (zoomIn.ShowNumbers && ShowDownGUI && ButtonsManager.ShowLevelComplete_GUI)
		{
			
			CurrentScoreText.text = string.Empty + "Current Score : " + ScoreSumation.ToString("f0");
			
			BestScoreText.text = "Your Best Score : " + PlayerPrefs.GetInt("BestScoreL6").ToString();
		}
		
		if (zoomIn.ShowNumbers && ShowGUI && ButtonsManager.ShowLevelComplete_GUI)
		{
			
			UsedTimeText.text = "Used Time : " + this.UsedTimer.ToString("f0");
			
			UsedBulletsText.text = "Used Bullets : " + Shoot.UsedBulletsNum;
		}

		// While the briefing is open, the WtsMissionHidden flags on zoomIn and Shoot stay false.
		// Every physics step writes them again.
		if (ButtonsManager.ShowWtsMission)
		{
			
			zoomIn.WtsMissionHidden = false;
			Shoot.WtsMissionHidden = false;
			
			WtsMissionBg.SetActive(true);
			WtsMissionText.text = " You have only " + TimerMission6 + " Seconds " + "to kill " + soldierMustKilled + " Soldiers ";
		}
		else
		{
			WtsMissionBg.SetActive(false);
			zoomIn.WtsMissionHidden = true;
			Shoot.WtsMissionHidden = true;
		}
	}
	
	public virtual void Main()
				{
	}
}

/*
 * Runs one timed sniper mission. Each frame the countdown advances, then the out-of-bullets check
 * and the out-of-time check run, then a coroutine checks whether the kill target is met. A failure
 * check stops the clock, sets its box flag and, after a 2-second Invoke, shows its failure panel.
 * A win waits 2 seconds, scores the remaining time and bullets, shows the complete panel and
 * stores the best score in PlayerPrefs. FixedUpdate separately writes the HUD and end texts from
 * these fields and from static flags on Shoot, zoomIn and ButtonsManager. Awake resets the statics
 * first, because static values outlive a scene load.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class Mission11 : MonoBehaviour {
	
	public bool ShowAds = true; // bool to see in the inspector 

	public GameObject canvasSlider;
	
	/// <summary>
	/// Seconds counted while the clock runs; shown rounded as Used Time on the complete panel.
	/// </summary>
	private float UsedTimer = 0; // used
	/// <summary>
	/// Only feeds the briefing text. The real countdown starts from Timer, so both need changing
	/// together to keep the text true.
	/// </summary>
	private int TimerMission11 = 55; // used
	
	public GameObject Jedar;
	public GameObject MissionCompletePanel;
	public GameObject MissionFailedTimerOut;
	public GameObject MissionFailedBulletsOut;
	
	public GameObject WtsMissionBg;
	
	/// <summary>
	/// Static so other scripts can read it without a reference. It turns true only after a win,
	/// which switches FixedUpdate from the live HUD to the score texts.
	/// </summary>
	[System.NonSerialized]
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
	//------------------------------

	private float Timer = 55; // used
	
	/// <summary>
	/// Values_Awake assigns 10 again, so that assignment is the one that takes effect.
	/// </summary>
	private int soldierMustKilled = 10;
    
    /// <summary>
    /// Static so the soldier-hit code can increment it. Values_Awake zeros it because a static
    /// keeps its count across scene loads.
    /// </summary>
    [System.NonSerialized]
    public static int KilledSoldier = 0; // from the HitSoldier script , its used

	/// <summary>
	/// Cleared by every end state, so the countdown and the used time freeze at that moment.
	/// </summary>
	public bool TimerCountingNow = true;

	//----------------------------------- Scoring code
	public float TimerScore = 0;
	public int BulletsScore = 0;
	public int ScoreSumation = 0;
	//----------------------------------------------------

	public bool ShowGUI = false; // used for the end level area gui

	
	/// <summary>
	/// Once set, either box flag keeps the other failure panel from being scheduled and keeps a
	/// later win check from reaching the complete panel.
	/// </summary>
	public bool FailedTimerBox = false;
	public bool FailedBulletsBox = false;
	//-------------End Level Part parameters ---------------

	//--------------------------------------------- Functions -------------------------------------
	
	
	public virtual void Awake()
	{
		Values_Awake ();
	}
	
	public virtual void Update ()
	{
		// The timer moves first, so both failure checks see this frame's clamped value. The
		// bullets check runs before the timer check, so if both fail in one frame the bullets
		// panel is the one scheduled.
		StartTimerFN ();
		LevelFailedBulletsFN ();
		LevelFailedTimerFN ();
		
		// A new coroutine starts every frame. Each one that sees the target met waits its own 2
		// seconds before running the completion block.
		StartCoroutine(LevelCompleteFN ());
	}
	
	public virtual void LevelFailedBulletsFN ()
	{
		// Worked example with a target of 10: an empty magazine fails the level only while kills
		// are 8 or fewer. At 9 kills this check stays quiet and the timer decides.
		if(Shoot.BulletNum <= 0 && KilledSoldier < soldierMustKilled - 1)
		{
			TimerCountingNow = false;
			FailedBulletsBox= true;
			
			canvasSlider.SetActive(false);
			
			// Skipped when the timer failure was flagged first, so only that panel is scheduled.
			if(!FailedTimerBox)
				
				Invoke("FailedBulletsOut",2);
		}
	}
	
	public virtual void FailedBulletsOut ()
	{
		DisableShoot.LevelFailedVar = true;
		HideTexturesAndObjects ();
		MissionFailedBulletsOut.SetActive (true);
		MissionFailed = true;

		// Keeps the end-score texts off in FixedUpdate; MissionFailed freezes the live HUD.
		ShowDownGUI = false;
		zoomIn.Zooming = false;

		// Requires an Animation component on this object; if there is none, GetComponent returns
		// null and the call throws.
		this.GetComponent<Animation>().Stop("Breathing");
		this.GetComponent<Animation>().Stop("BreathZoom");
	}
	
	public virtual void LevelFailedTimerFN ()
	{
		// Runs whenever time is up, even after a win. It hides Jedar and raises EscabeTime on the
		// tank and soldier movers.
		if(Timer <= 0)
		{
			Jedar.SetActive(false);

			TranslateTankT90.EscabeTime = true;
			TranslateSoldier.EscabeTime = true;	
		}
		
		// Fails only if the target is unmet, so 10 kills at 0 seconds completes the level instead.
		if(Timer <= 0 && KilledSoldier < soldierMustKilled)
		{
			TimerCountingNow = false;
			DisableShoot.LevelFailedVar = true;
			
			FailedTimerBox= true;
			canvasSlider.SetActive(false);
			
			if(!FailedBulletsBox)
				
				Invoke("FailedTimeOut",2);
		}
	}
	
	public virtual void FailedTimeOut ()
	{

		HideTexturesAndObjects ();
		MissionFailedTimerOut.SetActive (true);
		smalljedar.SetActive(false);
		JedarAroundMe.SetActive(true);
		MissionFailed = true;

		ShowDownGUI = false;
		zoomIn.Zooming = false;

		this.GetComponent<Animation>().Stop("Breathing");
		this.GetComponent<Animation>().Stop("BreathZoom");
	}
	
	//------------ Timer&Trigger
	public virtual void StartTimerFN ()
	{
		// The clock is frozen while the briefing is shown.
		if(!ButtonsManager.ShowWtsMission)
			
		{
			if(TimerCountingNow)
			{
				// Timer holds the remaining seconds; the clamp below keeps the display and Scoring
				// from going negative.
				Timer -= Time.deltaTime;
				UsedTimer += Time.deltaTime;
				if(Timer <= 0)
					Timer = 0;
			}
		}
	}
	
	//--- Level Complete
	public virtual IEnumerator LevelCompleteFN ()
		
	{
		// Uses equality, so the win fires only while the count equals the target exactly.
		if(KilledSoldier == soldierMustKilled)
		{
			TimerCountingNow = false;
			
			// The failure flags are read before the 2-second wait and are not read again after it.
			if(!FailedTimerBox && !FailedBulletsBox)
			{
				yield return new WaitForSeconds (2);
				Scoring();
				canvasSlider.SetActive(false);
				
				MissionCompletePanel.SetActive(true);
				HideTexturesAndObjects ();
				
				DisableShoot.Levelfinished = true;
				ShowGUI = true;
				ShowDownGUI=true;
				
				Shoot.LevelIsEnd=true;
				zoomIn.Zooming = false;

				this.GetComponent<Animation>().Stop("Breathing");
				this.GetComponent<Animation>().Stop("BreathZoom");
				
				//------------ Save best scorre--------
				if(PlayerPrefs.GetInt("BestScoreL11") < ScoreSumation)
					
					PlayerPrefs.SetInt("BestScoreL11",ScoreSumation);
				
				//------ when player has complete the level save it name as done
				PlayerPrefs.SetInt("SavedLevel_L11_Done",1);
				//---------------------------------------
			}
		}
	}
	
	//------------------Scoring value
	//------- User Scoring System
	public virtual void Scoring()
	{
		
		// Always true because of the clamp. Example: 12.5 seconds and 3 bullets left give 125 + 30
		// = 155.
		if(Timer >= 0)
		{
			TimerScore = Timer * 10;
			BulletsScore = Shoot.BulletNum * 10;
			
			ScoreSumation = (int) (TimerScore + BulletsScore);
		}
	}
	
	
	
	//--------------- Awake
	public virtual void Values_Awake ()
	{
		canvasSlider.SetActive(true);
		ShowAds= true;

		// timeScale is global and survives scene loads, so it is set back to 1 before play.
		Time.timeScale = 1; // set the game to play mood (normal mood)
		
		ShowDownGUI = false;
		UsedTimer = 0;
		
		
		WtsMissionBg.SetActive(true);
		// Play starts with the briefing up; StartTimerFN will not count until ButtonsManager
		// clears this flag.
		ButtonsManager.ShowWtsMission = true;
		
		MissionFailedBulletsOut.SetActive(false);
		MissionFailedTimerOut.SetActive(false);
		
		
		ShowGUI=false;
		
		TexturesObject.SetActive (true);
		SniperObject.SetActive (true);
		HandObj.SetActive (true);
		
		MissionCompletePanel.SetActive(false); //-----Hide
		
		KilledSoldier = 0;
		soldierMustKilled = 10;
		
		TimerScore = 0;
		BulletsScore = 0;
		ScoreSumation = 0;
		
		// These statics keep their values from a previous level, so they are cleared here.
		DisableShoot.LevelFailedVar = false;
		DisableShoot.Levelfinished = false;
		
		
		TimerCountingNow = true;
	}

	public virtual void HideTexturesAndObjects ()
	{
		TexturesObject.SetActive (false);
		SniperObject.SetActive (false);
		HandObj.SetActive (false);		
	}

	//--------------- Fixed Update
	public virtual void FixedUpdate ()
	{
		//-------------- Main Part gui
		//----------- Timer
		if(!ShowDownGUI && !MissionFailed && !ButtonsManager.HideGuiWhenPause)
			
			TimerText.text = "" + Timer.ToString ("f2");
		//------------Killed Soldier
		if(!ShowDownGUI && !MissionFailed && !ButtonsManager.HideGuiWhenPause)
		{
			// The live HUD is written only during play. After a win or a failure, the last values
			// stay on screen.
			KilledText.text = "" + KilledSoldier + "/" + soldierMustKilled;

			BulletNumText.text = "" + Shoot.BulletNum;
		}
		//--------------End Main Part gui
		
		
		//---------------- Level End Part gui
		if(zoomIn.ShowNumbers && ShowDownGUI && ButtonsManager.ShowLevelComplete_GUI)
			
		{
			// Shown only after a win, and only once zoomIn and ButtonsManager allow the end-panel
			// numbers.
			CurrentScoreText.text = "" + "Current Score : " + ScoreSumation.ToString("f0");
			BestScoreText.text = "Your Best Score : " + PlayerPrefs.GetInt("BestScoreL11").ToString();
		}
		
		if(zoomIn.ShowNumbers && ShowGUI && ButtonsManager.ShowLevelComplete_GUI)
			
		{
			UsedTimeText.text = "Used Time : " + UsedTimer.ToString("f0");
			UsedBulletsText.text = "Used Bullets : " + Shoot.UsedBulletsNum.ToString();
		}
		//-------------- Ending Level End Part gui
		
		
		//-------------- Text Parts
		if(ButtonsManager.ShowWtsMission)
			
		{
			// While the briefing is up, the Shoot and zoomIn flags are cleared. Once it closes
			// they are set and the backdrop is hidden, on every fixed step.
			zoomIn.WtsMissionHidden=false;
			Shoot.WtsMissionHidden=false;
			
			WtsMissionBg.SetActive(true);
			// With the defaults this reads 55 seconds and 10 soldiers.
			WtsMissionText.text = "" + " You have only " + TimerMission11.ToString () + " Seconds " + "to kill " 
				+ soldierMustKilled.ToString ()+ " Soldiers ";
		}
		
		
		if(!ButtonsManager.ShowWtsMission)
			
		{
			WtsMissionBg.SetActive(false); // deactivate when show text completed
			
			zoomIn.WtsMissionHidden=true;
			Shoot.WtsMissionHidden=true;
			
		}
		//--------------End Text Parts
	}
	
	public virtual void Main ()
	{
		
	}
	
	//--------------------------------------------- End Functions -------------------------------------
}

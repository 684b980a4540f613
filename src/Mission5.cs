/*
 * Runs one mission in which 3 soldiers must be killed within 35 seconds. Each Update counts the
 * timer down once the briefing is gone, checks for running out of bullets or time, and starts
 * LevelCompleteFN. Each FixedUpdate writes the HUD, score and briefing texts. It shares static
 * state with Shoot, ButtonsManager, zoomIn, DisableShoot and the soldier and tank scripts, and
 * Awake resets those statics because they outlive a scene. Failure and success each show their
 * panel 2 seconds late, hide the textures, sniper and hand, and stop the breathing animations;
 * success also saves the best score and a done flag in PlayerPrefs.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
[Serializable]
public class Mission5 : MonoBehaviour
{
    public bool ShowAds = true;
    public GameObject canvasSlider;
    private float UsedTimer;
    /// <summary>
    /// Only shown in the briefing text; the countdown itself is Timer.
    /// </summary>
    private int TimerMission5 = 35;
    public GameObject Jedar;
    public GameObject MissionCompletePanel;
    public GameObject MissionFailedTimerOut;
    public GameObject MissionFailedBulletsOut;
    public GameObject WtsMissionBg;
    [NonSerialized]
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
    private float Timer = 35f;
    private int soldierMustKilled = 3;
    [NonSerialized]
    public static int KilledSoldier;
    public bool TimerCountingNow = true;
    public float TimerScore;
    public int BulletsScore;
    public int ScoreSumation;
    public bool ShowGUI;
    public bool FailedTimerBox;
    public bool FailedBulletsBox;
    public virtual void Awake()
    {
        Values_Awake();
    }
    public virtual void Update()
    {
        StartTimerFN();
        LevelFailedBulletsFN();
        LevelFailedTimerFN();
        // A new routine is started each frame; it does nothing until exactly soldierMustKilled
        // soldiers are dead.
        StartCoroutine(LevelCompleteFN());
    }
    public virtual void LevelFailedBulletsFN()
    {
        // Bullets running out fails the mission only with fewer than soldierMustKilled - 1 kills:
        // with 3 needed, 0 bullets and 2 kills is not a failure here, and the timer decides.
        if (Shoot.BulletNum <= 0 && KilledSoldier < soldierMustKilled - 1)
        {
            TimerCountingNow = false;
            FailedBulletsBox = true;
            canvasSlider.SetActive(false);
            // Once the timer failure is set, the bullets panel is not scheduled, so only one
            // failure panel opens.
            if (!FailedTimerBox)
                Invoke("FailedBulletsOut", 2);
        }
    }
    public virtual void FailedBulletsOut()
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
    public virtual void LevelFailedTimerFN()
    {
        // When time is up, Jedar is hidden and the soldiers and tank start to move away, whatever
        // the kill count.
        if (!(Timer > 0))
        {
            Jedar.SetActive(false);
            TranslateTankT90.EscabeTime = true;
            TranslateSoldier.EscabeTime = true;
        }
        if (!(Timer > 0) && KilledSoldier < soldierMustKilled)
        {
            TimerCountingNow = false;
            DisableShoot.LevelFailedVar = true;
            FailedTimerBox = true;
            canvasSlider.SetActive(false);
            if (!FailedBulletsBox)
                Invoke("FailedTimeOut", 2);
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
        GetComponent<Animation>().Stop("Breathing");
        GetComponent<Animation>().Stop("BreathZoom");
    }
    public virtual void StartTimerFN()
    {
        // The countdown waits while the briefing is shown and stops once success or failure clears
        // TimerCountingNow; Timer is held at 0, never below.
        if (!ButtonsManager.ShowWtsMission && TimerCountingNow)
        {
            Timer = Timer - Time.deltaTime;
            UsedTimer = UsedTimer + Time.deltaTime;
            if (!(Timer > 0))
                Timer = 0;
        }
    }
    public virtual IEnumerator LevelCompleteFN()
    {
        if (KilledSoldier == soldierMustKilled)
        {
            TimerCountingNow = false;
            // Success counts only if no failure was flagged first.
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
                GetComponent<Animation>().Stop("Breathing");
                GetComponent<Animation>().Stop("BreathZoom");
                // A missing key reads as 0, so the first run scoring above 0 stores its score.
                if (PlayerPrefs.GetInt("BestScoreL5") < ScoreSumation)
                    PlayerPrefs.SetInt("BestScoreL5", ScoreSumation);
                PlayerPrefs.SetInt("SavedLevel_L5_Done", 1);
            }
        }
    }
    public virtual void Scoring()
    {
        if (!(Timer < 0))
        {
            // Ten points per second left and per bullet left, truncated: 12.34 s and 4 bullets
            // give 123.4 + 40 = 163.
            TimerScore = Timer * 10;
            BulletsScore = Shoot.BulletNum * 10;
            ScoreSumation = (int)(TimerScore + BulletsScore);
        }
    }
    public virtual void Values_Awake()
    {
        canvasSlider.SetActive(true);
        ShowAds = true;
        // Restores normal time so the countdown and the delayed calls run.
        Time.timeScale = 1;
        ShowDownGUI = false;
        UsedTimer = 0;
        WtsMissionBg.SetActive(true);
        // Showing the briefing holds the timer until this flag is cleared.
        ButtonsManager.ShowWtsMission = true;
        MissionFailedBulletsOut.SetActive(false);
        MissionFailedTimerOut.SetActive(false);
        ShowGUI = false;
        TexturesObject.SetActive(true);
        SniperObject.SetActive(true);
        HandObj.SetActive(true);
        MissionCompletePanel.SetActive(false);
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
        // HUD numbers update only while the mission runs and it is not finished, failed or paused:
        // Timer shows as 35.00 and kills as 1/3.
        if (!ShowDownGUI && !MissionFailed && !ButtonsManager.HideGuiWhenPause)
            TimerText.text = string.Empty + Timer.ToString("f2");
        if (!ShowDownGUI && !MissionFailed && !ButtonsManager.HideGuiWhenPause)
        {
            KilledText.text = string.Empty + KilledSoldier + "/" + soldierMustKilled;
            BulletNumText.text = string.Empty + Shoot.BulletNum;
        }
        if (zoomIn.ShowNumbers && ShowDownGUI && ButtonsManager.ShowLevelComplete_GUI)
        {
            CurrentScoreText.text = string.Empty + "Current Score : " + ScoreSumation.ToString("f0");
            BestScoreText.text = "Your Best Score : " + PlayerPrefs.GetInt("BestScoreL5").ToString();
        }
        if (zoomIn.ShowNumbers && ShowGUI && ButtonsManager.ShowLevelComplete_GUI)
        {
            UsedTimeText.text = "Used Time : " + UsedTimer.ToString("f0");
            UsedBulletsText.text = "Used Bullets : " + Shoot.UsedBulletsNum.ToString();
        }
        // While the briefing is up, Shoot and zoomIn are told it is not hidden, and the text reads
        // You have only 35 Seconds to kill 3 Soldiers.
        if (ButtonsManager.ShowWtsMission)
        {
            zoomIn.WtsMissionHidden = false;
            Shoot.WtsMissionHidden = false;
            WtsMissionBg.SetActive(true);
            WtsMissionText.text = " You have only " + TimerMission5.ToString() + " Seconds " + "to kill " + soldierMustKilled.ToString() + " Soldiers ";
        }
        else
        {
            WtsMissionBg.SetActive(false);
            zoomIn.WtsMissionHidden = true;
            Shoot.WtsMissionHidden = true;
        }
    }
}

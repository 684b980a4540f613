/*
 * Runs one timed sniper mission in which the player must kill 3 soldiers within 12 seconds with
 * the bullets tracked by Shoot. Awake resets the shared static state and shows the briefing.
 * Update counts down the timer, then checks for running out of bullets, then for running out of
 * time, then for reaching the kill target. FixedUpdate refreshes the on-screen texts from those
 * same values. Failure and completion both hide the sniper view, stop the breathing animations and
 * show their own panel two seconds later; completion also scores the run and writes it to
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

[System.Serializable]
public class Mission24 : MonoBehaviour
{
    public bool ShowAds = true;
    public GameObject canvasSlider;
    /// <summary>
    /// Seconds actually spent while the countdown ran; it grows only alongside Timer in
    /// StartTimerFN and is shown rounded as the used time.
    /// </summary>
    private float UsedTimer;

    //Primitive ---------------- 
    int TimerMission24 = 12;

    //Objects ---------------- 
    public GameObject Jedar, 
                      MissionCompletePanel, 
                      MissionFailedTimerOut, 
                      MissionFailedBulletsOut, 
                      WtsMissionBg;

    //Bool ---------------- 
    [System.NonSerialized]
    public static  bool ShowDownGUI;
    public GameObject smalljedar;
    public GameObject JedarAroundMe,
                      TexturesObject,
                      SniperObject,
                      HandObj;

    //Bool ---------------- 
    public bool MissionFailed;

    //Text ---------------- 
    public Text BulletNumText,
                TimerText,
                WtsMissionText,
                KilledText,
                CurrentScoreText,
                BestScoreText,
                UsedTimeText,
                UsedBulletsText;


    //Float ---------------- 
    float Timer = 12;

    //Integer ---------------- 
    int soldierMustKilled = 3;

    /// <summary>
    /// Static so other scripts can raise the count without a reference to this object; Values_Awake
    /// sets it back to 0 because static fields keep their value across scene loads.
    /// </summary>
    [System.NonSerialized]
    public static int KilledSoldier;
    /// <summary>
    /// Cleared by either failure check or by completion, which freezes both Timer and UsedTimer at
    /// the moment the mission ended.
    /// </summary>
    public bool TimerCountingNow = true;

    //Float ---------------- 
    public float TimerScore;

    //Integer ---------------- 
    public int BulletsScore;
    public int ScoreSumation;

    //Bool ---------------- 
    public bool ShowGUI;

    //When Level Failed by Timer
    public bool FailedTimerBox;

    //When Level Failed by Bullets
    public bool FailedBulletsBox;

    //Awake
    public virtual void Awake()
    {
        Values_Awake();
    }

    //Update
    public virtual void Update()
    {
        StartTimerFN();

        LevelFailedBulletsFN();
        LevelFailedTimerFN();

        // Started on every frame; the coroutine returns at once until KilledSoldier equals
        // soldierMustKilled.
        StartCoroutine(LevelCompleteFN());
    }

    //When Level Failed by Bullets
    public virtual void LevelFailedBulletsFN()
    {
        // Applies only while fewer than soldierMustKilled - 1 soldiers are dead: with 3 required,
        // an empty magazine after 2 kills does not enter this branch.
        if (Shoot.BulletNum <= 0 && KilledSoldier < (soldierMustKilled - 1))
        {
            TimerCountingNow = false;
            FailedBulletsBox = true;
            canvasSlider.SetActive(false);


            // Once the timer failure is flagged, this panel is no longer scheduled, so the timeout
            // panel is shown instead.
            if (FailedTimerBox == false)
                Invoke("FailedBulletsOut", 2);
        }
    }

    //FailedBulletsOut
    public virtual void FailedBulletsOut()
    {
        DisableShoot.LevelFailedVar = true;
        HideTexturesAndObjects();
        MissionFailedBulletsOut.SetActive(true);
        MissionFailed = true;
        ShowDownGUI = false;
        zoomIn.Zooming = false;
        ((Animation)GetComponent(typeof(Animation))).Stop("Breathing");
        ((Animation)GetComponent(typeof(Animation))).Stop("BreathZoom");
    }

    //When Level Failed by Timer
    public virtual void LevelFailedTimerFN()
    {
        // Hides Jedar and sets both escape flags as soon as time is up, even when the kill target
        // was already met.
        if (Timer <= 0)
        {
            Jedar.SetActive(false);
            TranslateTankT90.EscabeTime = true;
            TranslateSoldier.EscabeTime = true;
        }
        
        // The kill check keeps a completed mission from also being treated as a timeout.
        if (Timer <= 0 && KilledSoldier < soldierMustKilled)
        {
            TimerCountingNow = false;
            DisableShoot.LevelFailedVar = true;
            FailedTimerBox = true;
            canvasSlider.SetActive(false);

            if (FailedBulletsBox == false)
                Invoke("FailedTimeOut", 2);
        }
    }

    //FailedTimeOut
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

    //StartTimerFN
    public virtual void StartTimerFN()
    {
        // The countdown is held while the briefing is shown, so the 12 seconds start only once
        // ShowWtsMission is cleared.
        if (!ButtonsManager.ShowWtsMission && TimerCountingNow)
        {
            Timer -= Time.deltaTime;
            UsedTimer += Time.deltaTime;

            // Clamps at zero so the displayed time and the time part of the score never go
            // negative.
            if (Timer <= 0)
                Timer = 0;
        }
    }

    //LevelCompleteFN
    public virtual IEnumerator LevelCompleteFN()
    {
        if (KilledSoldier == soldierMustKilled)
        {
            TimerCountingNow = false;
            if (FailedTimerBox == false && FailedBulletsBox == false)
            {
                // Scoring runs after this two-second wait, when Timer is already frozen by
                // TimerCountingNow being false.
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

                // PlayerPrefs.GetInt returns 0 for a missing key, so the first completed run with
                // a positive score becomes the best.
                if (PlayerPrefs.GetInt("BestScoreL24") < ScoreSumation)
                    PlayerPrefs.SetInt("BestScoreL24", ScoreSumation);

                PlayerPrefs.SetInt("SavedLevel_L24_Done", 1);
            }
        }
    }

    //Scoring
    public virtual void Scoring()
    {
        // Ten points per remaining second plus ten per remaining bullet: 4.5 s and 3 bullets left
        // give 45 + 30 = 75, truncated to an int.
        if (Timer >= 0)
        {
            TimerScore = Timer * 10;
            BulletsScore = Shoot.BulletNum * 10;
            ScoreSumation = (int)(TimerScore + BulletsScore);
        }
    }

    //Values_Awake
    public virtual void Values_Awake()
    {
        canvasSlider.SetActive(true);
        ShowAds = true;
        // Restores normal speed, since Time.deltaTime and WaitForSeconds both scale with
        // Time.timeScale.
        Time.timeScale = 1.0f;
        ShowDownGUI = false;
        UsedTimer = 0;


        WtsMissionBg.SetActive(true);
        ButtonsManager.ShowWtsMission = (true);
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

        // Clears the static shooting flags that the failure and completion paths set, so a
        // reloaded mission starts playable.
        DisableShoot.LevelFailedVar = false;
        DisableShoot.Levelfinished = false;
        TimerCountingNow = true;
    }

    //HideTexturesAndObjects
    public virtual void HideTexturesAndObjects()
    {
        TexturesObject.SetActive(false);
        SniperObject.SetActive(false);
        HandObj.SetActive(false);
    }

    //FixedUpdate
    public virtual void FixedUpdate()
    {
        // The live readouts stop updating once the mission is complete or failed, or while the
        // game is paused, and keep their last values.
        if (ShowDownGUI == false && !MissionFailed && !ButtonsManager.HideGuiWhenPause)
            TimerText.text = string.Empty + Timer.ToString("f2");

        if (ShowDownGUI == false && !MissionFailed && !ButtonsManager.HideGuiWhenPause)
        {
            KilledText.text = string.Empty + KilledSoldier + "/" + soldierMustKilled;
            BulletNumText.text = string.Empty + Shoot.BulletNum;
        }

        // Score texts fill only after completion sets ShowDownGUI and both external flags allow
        // the result panel.
        if (zoomIn.ShowNumbers && ShowDownGUI == true && ButtonsManager.ShowLevelComplete_GUI)
        {
            CurrentScoreText.text = string.Empty + "Current Score : " + ScoreSumation.ToString("f0");

            BestScoreText.text = "Your Best Score : " + PlayerPrefs.GetInt("BestScoreL24");
        }

        if (zoomIn.ShowNumbers && ShowGUI == true && ButtonsManager.ShowLevelComplete_GUI)
        {
            UsedTimeText.text = "Used Time : " + UsedTimer.ToString("f0");

            UsedBulletsText.text = "Used Bullets : " + Shoot.UsedBulletsNum;
        }

        // Evaluated every physics step, keeping the briefing panel and the hidden flags in zoomIn
        // and Shoot matched to ButtonsManager.ShowWtsMission.
        if (ButtonsManager.ShowWtsMission)
        {
            zoomIn.WtsMissionHidden = false;
            Shoot.WtsMissionHidden = false;
            WtsMissionBg.SetActive(true);
            WtsMissionText.text = " You have only " + TimerMission24 + " Seconds " + "to kill " + soldierMustKilled + " Soldiers ";
        }
        else
        {
            WtsMissionBg.SetActive(false);
            zoomIn.WtsMissionHidden = true;
            Shoot.WtsMissionHidden = true;
        }
    }
}

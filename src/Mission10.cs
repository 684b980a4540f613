using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class Mission10 : MonoBehaviour
{
	public bool ShowAds=true;
		public GameObject canvasSlider;//OLD




private float UsedTimer;
int TimerMission10=35;//mission time shown in the briefing

public GameObject Jedar;//View the full jedar

public GameObject MissionCompletePanel;//standar menu 

public GameObject MissionFailedTimerOut;//standar menu

public GameObject MissionFailedBulletsOut;//standar menu

public GameObject WtsMissionBg;//background of the mission circle

public static bool ShowDownGUI=false;//move the gui down


public GameObject smalljedar;//jedar on my compact gui

public GameObject JedarAroundMe;//the jedar on my compact gui to show


public GameObject TexturesObject;//the gameobject that has the renderer of the terain
public GameObject SniperObject;//gameobject that is my sniper mesh
public GameObject HandObj;//the gameobject that hold my mesh hand


public bool MissionFailed=false;// mission failed variable


public Text BulletNumText;//text that says how many bulets are there

public Text TimerText;//text that shows my timer

public Text WtsMissionText;// text to shows what we need to do

public Text KilledText;//text that shows me how many i have killed

public Text CurrentScoreText;//resault current :score

public Text BestScoreText;//resault best score

public Text UsedTimeText;//resault of used time to kill

public Text UsedBulletsText;//resault of used bullets to kill them

private float Timer=35;//timer mission backwards

private int soldierMustKilled=3;//how many soldier to kill in this mission

public static int KilledSoldier=0;//killed soldier that i use when i kill


public bool TimerCountingNow=true;//timer will goes backwards on update

public float TimerScore=0;//i calculate timer x 10

public int BulletsScore=0;//i calculate bullets x 10

public int ScoreSumation=0;//collection of 2 variablrs of the 2 scores

public bool ShowGUI=false;//show the gui resault

public bool FailedTimerBox=false;//timer failed variable
public bool FailedBulletsBox=false;//bullets faileb variable
	public virtual void Awake () 
    {
      Values_Awake();

	}
	public virtual void Update ()
    {
        StartTimerFN();
        LevelFailedBulletsFN();
        LevelFailedTimerFN();
        StartCoroutine (LevelCompleteFN());
	}
    public virtual void LevelFailedBulletsFN()
    {

        if( Shoot.BulletNum <= 0 && KilledSoldier < soldierMustKilled -1) 
        {

            TimerCountingNow = false;
            FailedBulletsBox = true;
            canvasSlider.SetActive(false);//o canvas slider - old

            if(!FailedTimerBox)//tell me if the timer is not out
            {
                Invoke("FailedBulletsOut",2f);
            }
                                    
            
        }
    }
    public virtual void FailedBulletsOut()
    {
        
        DisableShoot.LevelFailedVar=true;
        HideTexturesAndObjects();
        MissionFailedBulletsOut.SetActive(true);
        MissionFailed=true;
        ShowDownGUI=false;
        zoomIn.Zooming=false;
        GetComponent<Animation>().Stop("Breathing");
        GetComponent<Animation>().Stop("BreathZoom");
    }
    public virtual void LevelFailedTimerFN()
    {
        if(Timer <=0)
        {
            Jedar.SetActive(false);//delete the jedar taht is 3d
            TranslateTankT90.EscabeTime = true;
            TranslateSoldier.EscabeTime=true;

        }
        if(Timer <= 0 && KilledSoldier < soldierMustKilled) 
        {
           
            TimerCountingNow = false;
            DisableShoot.LevelFailedVar=true;
            FailedTimerBox = true;
            canvasSlider.SetActive(false);//o canvas slider - old
            if(!FailedBulletsBox)
            {

                Invoke("FailedTimeOut",2f);
            }
               
        }


    }
    public virtual void FailedTimeOut()
    {
        HideTexturesAndObjects();
        MissionFailedTimerOut.SetActive(true);
        smalljedar.SetActive(false);//delete the jedar taht is 2d
        JedarAroundMe.SetActive(true);
        MissionFailed=true;
        ShowDownGUI=false;
        zoomIn.Zooming=false;
        GetComponent<Animation>().Stop("Breathing");
        GetComponent<Animation>().Stop("BreathZoom");
    }
    public virtual void StartTimerFN()
    {
        if(ButtonsManager.ShowWtsMission == false )
        {
            if(TimerCountingNow)
            {
                Timer -= Time.deltaTime;
                UsedTimer += Time.deltaTime;
                if(Timer <= 0)
                {
                    Timer=0;
                }
            }

        }
    }
    public virtual IEnumerator LevelCompleteFN()
    {
        

      if(KilledSoldier == soldierMustKilled)
        {
            
            TimerCountingNow = false;
             if(!FailedTimerBox && !FailedBulletsBox)
              { 
               yield return new WaitForSeconds(2f);                                
                Scoring();
                canvasSlider.SetActive(false);//o canvas slider - old
                MissionCompletePanel.SetActive(true);     
                HideTexturesAndObjects();  
                DisableShoot.Levelfinished=true;
                ShowGUI=true;
                ShowDownGUI=true;
                Shoot.LevelIsEnd=true;
                zoomIn.Zooming=false;
                GetComponent<Animation>().Stop("Breathing");
                GetComponent<Animation>().Stop("BreathZoom");
                if(PlayerPrefs.GetInt("BestScoreL10")<ScoreSumation)
                PlayerPrefs.SetInt("BestScoreL10",ScoreSumation);
                PlayerPrefs.SetInt("SavedLevel_L10_Done",1);
              }
              
            
            
        }
    }
    public virtual void Scoring()
    {
        if(Timer>=0)
        {
            TimerScore=Timer*10;
            BulletsScore=Shoot.BulletNum*10;
            ScoreSumation=((int)(TimerScore+BulletsScore));
        }
    }
    public virtual void Values_Awake()
    {

        canvasSlider.SetActive(true);//o canvas slider - old
        ShowAds=true;
        Time.timeScale=1;
        ShowDownGUI=false;
        UsedTimer=0;
        WtsMissionBg.SetActive(true);
        ButtonsManager.ShowWtsMission = true;
        MissionFailedBulletsOut.SetActive(false);
        MissionFailedTimerOut.SetActive(false);
        ShowGUI=false;

        TexturesObject.SetActive(true);
        SniperObject.SetActive(true);
        HandObj.SetActive(true);

        MissionCompletePanel.SetActive(false);

        //the game we get back
        KilledSoldier=0;
        soldierMustKilled=3;

        TimerScore=0;
        BulletsScore=0;
        ScoreSumation=0;

        DisableShoot.LevelFailedVar=false;
        DisableShoot.Levelfinished=false;
        TimerCountingNow=true;
        

    }
    public virtual void HideTexturesAndObjects()
    {
        TexturesObject.SetActive(false);
        SniperObject.SetActive(false);
        HandObj.SetActive(false);

    }
	public virtual void FixedUpdate ()
    {
       if(ShowDownGUI == false && !MissionFailed && ButtonsManager.HideGuiWhenPause == false )
       {
         TimerText.text = "" + Timer.ToString("f2");
       } 
       if(ShowDownGUI == false && !MissionFailed && ButtonsManager.HideGuiWhenPause == false)
       {
           KilledText.text = "" + KilledSoldier + "/" + soldierMustKilled;
           BulletNumText.text = ""+Shoot.BulletNum;
       }// the bullets is in guiview from now

       if(ShowDownGUI == false && !MissionFailed && ButtonsManager.HideGuiWhenPause == false)
       {
       }
       if(zoomIn.ShowNumbers == true && ShowDownGUI == true && ButtonsManager.ShowLevelComplete_GUI == true)
       {
          CurrentScoreText.text = ""+"Current Score : "+ScoreSumation.ToString("f0");
          BestScoreText.text = "Your Best Score : "+PlayerPrefs.GetInt("BestScoreL10");
       }
       if(zoomIn.ShowNumbers == true && ShowGUI == true && ButtonsManager.ShowLevelComplete_GUI == true)
       {
          UsedTimeText.text = "Used Time : "+UsedTimer.ToString("f0");
          UsedBulletsText.text ="Used Bullets : "+Shoot.UsedBulletsNum;
          
       }
       if(ButtonsManager.ShowWtsMission == true)
       {
           zoomIn.WtsMissionHidden =false;
           Shoot.WtsMissionHidden =false;
           WtsMissionBg.SetActive(true);

         WtsMissionText.text = " You have only "+TimerMission10+" Seconds "+"to kill "+soldierMustKilled+" Soldiers ";
       }
       else
       {
           WtsMissionBg.SetActive(false);
           zoomIn.WtsMissionHidden =true;
           Shoot.WtsMissionHidden =true;
       }

       
	}
}

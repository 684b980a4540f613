/*
 * Reads touches on the start screen each frame. When a touch begins inside this object's
 * GUITexture, it checks which of three button textures the touch hit, plays the click sound and,
 * 0.4 seconds later, loads the first mission, loads mission selection or quits. The delayed calls
 * are made through Invoke by method name, so PlayGame, GoToMissions and ExitGame must keep those
 * names.
 */
using System;
using UnityEngine;

[Serializable]
public class MainMenuButtons : MonoBehaviour
{
    public	 GUITexture  PlayTexture;
    public	 GUITexture  MissionTexture;
    public	 GUITexture  ExitTexture;
    public	 GameObject  LoadingBar;
    public	 AudioClip  ButtonSound;
    public virtual  void Update ()
    {
        if (Input.touches.Length >= 1)
        {
            for ( int i = 0; i<Input.touchCount; i++ )
            {
                // A touch counts only if it also falls inside the GUITexture on this object, so
                // button textures outside it never respond.
                if (Input.GetTouch(i).phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position))
                {
                    if (PlayTexture.HitTest(Input.GetTouch(i).position))
                    {
                        GetComponent<AudioSource>().PlayOneShot(ButtonSound);
                        LoadingBar.SetActive(true);
                        // Only the play button shows the loading bar, and it does so at once,
                        // before the delayed load starts.
                        Invoke("PlayGame", 0.4f);
                    }
                    if (MissionTexture.HitTest(Input.GetTouch(i).position))
                    {
                        GetComponent<AudioSource>().PlayOneShot(ButtonSound);
                        Invoke("GoToMissions", 0.4f);
                    }
                    // The three checks are separate ifs, so one touch over overlapping textures
                    // would schedule each matching action.
                    if (ExitTexture.HitTest(Input.GetTouch(i).position))
                    {
                        GetComponent<AudioSource>().PlayOneShot(ButtonSound);
                        Invoke("ExitGame", 0.4f);
                    }
                }
            }
        }
    }
    public virtual  void PlayGame ()
    {
        Application . LoadLevel ( "Mission1" ) ;
    }
    public virtual  void GoToMissions ()
    {
        Application . LoadLevel ( "missions" ) ;
    }
    public virtual  void ExitGame ()
    {
        Application . Quit (  ) ;
    }
    public virtual  void Main ()
    {
    }
}

/*
 * Each frame, checks every touch that has just begun. A touch on MuteMusicTex stops this object's
 * AudioSource, and a touch on CancelMute starts it again with Play.
 */
using UnityEngine;
[System.Serializable]
public class MuteMusic : MonoBehaviour {

public GUITexture MuteMusicTex;
public GUITexture CancelMute;

public virtual void Update () {
if (Input.touches.Length >= 1) 
{
for (var i = 0; i < Input.touchCount; i++) 
{
Touch touch = Input.GetTouch (i);
if(touch.phase== TouchPhase.Began)
if (MuteMusicTex.HitTest(Input.GetTouch(i).position)) GetComponent<AudioSource>().Stop();
if(touch.phase== TouchPhase.Began)
if (CancelMute.HitTest(Input.GetTouch(i).position)) GetComponent<AudioSource>().Play();
}
}
}
}

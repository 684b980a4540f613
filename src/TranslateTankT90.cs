/*
 * Lets the tank get away once a mission's timer runs out: while EscabeTime is set, moves forward.
 * EscabeTime outlives the scene, so Awake clears it for the next mission.
 */
using UnityEngine;

[System.Serializable]
public class TranslateTankT90 : MonoBehaviour {

public static bool EscabeTime;
public float speed=10;

public void Awake (){
EscabeTime=false;
}

public void Update (){
if(EscabeTime)
  transform.Translate(0,0,speed*Time.deltaTime);
}
}

/*
 * The sniper scope on the player. Its static flags are shared with the missions, ButtonsManager,
 * Shoot and GameToMissionsComp, and outlive a scene, so Awake shows the score numbers again on each
 * load.
 */
using UnityEngine;

[System.Serializable]
public class zoomIn : MonoBehaviour {

public static bool Zooming;
public static bool Zoomed;
public static bool ShowNumbers=true;
public static bool WtsMissionHidden;

public void Awake (){
ShowNumbers=true;
}
}

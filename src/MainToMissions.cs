/*
 * Loads the missions scene when a press on this object's collider is released.
 */
using UnityEngine;
[System.Serializable]
public class MainToMissions : MonoBehaviour {

public virtual void OnMouseUp() {Application.LoadLevel("missions");}
}

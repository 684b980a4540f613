/*
 * Sets Time.timeScale back to 1 when this object wakes, so the game runs at normal speed.
 */
using UnityEngine;
[System.Serializable]
public class MainTimeScale : MonoBehaviour {

public virtual void Awake() {  Time.timeScale=1.0f; }
}

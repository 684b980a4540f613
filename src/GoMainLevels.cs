/*
 * On click, shows LoadingBar, then loads the scene at build index 4.
 */
using UnityEngine;

[System.Serializable]
public class GoMainLevels : MonoBehaviour {


public GameObject LoadingBar;
public void OnMouseDown(){

LoadingBar.SetActive(true);

 Application.LoadLevel (4);
}
}

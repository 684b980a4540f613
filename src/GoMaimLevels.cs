/*
 * Loads the scene at build index 0 when the object is clicked.
 */
using UnityEngine;

[System.Serializable]
public class GoMaimLevels : MonoBehaviour {

 

public void OnMouseDown(){
 Application.LoadLevel(0);
}
}

/*
 * On release, tints the label blue, and 0.1 s later opens a fixed address with
 * Application.OpenURL.
 */
using UnityEngine;
[System.Serializable]
public class Rate : MonoBehaviour {

public GUIText RateGameText;
public GameObject ConfirmationBar;
public virtual void OnMouseUp() {RateGameText.GetComponent<GUIText>().color = Color.blue;  Invoke("RateGameBTN",0.1f);}
public virtual void RateGameBTN() { Application.OpenURL("www.google.com"); }
}

/*
 * On mouse release, tints HowtoPlayText blue, then invokes HowtoPlayTextBTN after 0.3 seconds.
 */
using UnityEngine;

[System.Serializable]
public class HowToPlayButton : MonoBehaviour {

public GUIText HowtoPlayText;

public void OnMouseUp (){
 ((GUIText)HowtoPlayText.GetComponent(typeof (GUIText))).color = Color.blue;
Invoke ("HowtoPlayTextBTN",0.3f);
}

public void HowtoPlayTextBTN (){
}
}

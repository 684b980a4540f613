// This script Deleting the Data where theis stored during Play.
using UnityEngine;

[System.Serializable]
public class DeletPlayerprefs : MonoBehaviour {

 public void OnMouseDown (){
 
// Removes every saved key, relocking missions gated on SavedLevel values.
PlayerPrefs.DeleteAll();

}
}

/*
 * Empty component with no fields or methods, so attaching it changes nothing.
 */
using UnityEngine;
[System.Serializable]
public class PauseBTN : MonoBehaviour {
}

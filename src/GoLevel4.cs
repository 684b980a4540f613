/*
 * Declares an empty serializable MonoBehaviour with no fields or behavior.
 */
using UnityEngine;

[System.Serializable]
public class GoLevel4 : MonoBehaviour {
}

/*
 * Declares a component with no fields or methods, so attaching it to an object adds no behaviour.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayGameBTN : MonoBehaviour
{
}

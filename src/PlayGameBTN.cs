/*
 * Declares a component with no fields or methods, so attaching it to an object adds no behaviour.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class PlayGameBTN : MonoBehaviour
{
}

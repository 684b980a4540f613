/*
 * Defines a component with no members, so adding it to an object changes nothing at runtime.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class RetryLevel : MonoBehaviour
{
}

/*
 * Defines a component with no members, so adding it to an object changes nothing at runtime.
 */
using System;
using UnityEngine;

[Serializable]
public class RetryLevel : MonoBehaviour
{
}

/*
 * Defines a component with no members, so an object carrying it gains no behaviour from it.
 */
using System;
using UnityEngine;

[Serializable]
public class Resume : MonoBehaviour
{
}

/*
 * Quits the application as soon as a mouse press lands on the object carrying this component.
 */
using System;
using UnityEngine;

[Serializable]
public class Quit : MonoBehaviour
{
	public virtual void OnMouseDown()
	{
		Application.Quit();
	}
}

/*
 * Marks its game object to survive scene loads, so the object and every component on it persist
 * into later scenes.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class MainMusic : MonoBehaviour
{
	public virtual void Awake()
	{
		Object.DontDestroyOnLoad(transform.gameObject);
	}
}

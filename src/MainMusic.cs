/*
 * Marks its game object to survive scene loads, so the object and every component on it persist
 * into later scenes. Coming back to the menu, the new copy replaces the one kept from before, whose
 * mute textures went with the old menu.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class MainMusic : MonoBehaviour
{
	public virtual void Awake()
	{
		foreach (MainMusic older in Object.FindObjectsOfType<MainMusic>())
			if (older != this) Object.Destroy(older.gameObject);
		Object.DontDestroyOnLoad(transform.gameObject);
	}
}

/*
 * Acts as a retry button: pressing tints Retry_texture white and plays ButtonSound, and releasing
 * turns it grey, shows loadingBar, sends ShowInterstitial to IntAds, then reloads the current
 * scene six seconds later.
 */
using System;
using UnityEngine;

[Serializable]
public class RetrylevelFailed : MonoBehaviour
{
	public GameObject loadingBar;

	public GUITexture Retry_texture;

	public AudioClip ButtonSound;

	public GameObject IntAds;

	public virtual void OnMouseDown()
	{
		Retry_texture.color = Color.white;
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(ButtonSound);
	}

	public virtual void OnMouseUp()
	{
		Retry_texture.color = Color.gray;
		loadingBar.SetActive(true);
		IntAds.SendMessage("ShowInterstitial");
		Invoke("Retry", 6f);
	}

	public virtual void Retry()
	{
		Application.LoadLevel(Application.loadedLevel);
	}
}

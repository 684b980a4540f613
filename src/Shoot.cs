/*
 * Drives firing for one mission. On load it sets the bullet count and mission label from the scene
 * name. Each frame it shows or hides the fire button, reads touches on that button and the left
 * Ctrl key, and fires when every gate allows it. A shot spawns a bullet with a fixed force, starts
 * a 1.5 s cooldown, spends one bullet and kicks the sniper, hands and Me upward, and ReturnSniper
 * undoes that kick 0.04 s later. The static flags and counts are shared with other classes and
 * outlive this instance.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

[Serializable]
public class Shoot : MonoBehaviour
{
	/// <summary>
	/// Static, so it persists across scene loads; Awake resets it to false, and while it is true no
	/// shot fires.
	/// </summary>
	[NonSerialized]
	public static bool LevelIsEnd;

	/// <summary>
	/// Only read here, never written; it gates both firing and whether the fire button is shown.
	/// </summary>
	[NonSerialized]
	public static bool WtsMissionHidden;

	public GameObject Me;

	public Text MissionNumberText;

	public Transform Bullet;

	/// <summary>
	/// Counts shots fired this mission and is reset to zero in Awake.
	/// </summary>
	[NonSerialized]
	public static int UsedBulletsNum;

	/// <summary>
	/// Bullets left: set per scene by AdjustBulletsNum, lowered by each shot and clamped at zero.
	/// </summary>
	[NonSerialized]
	public static int BulletNum;

	/// <summary>
	/// Force multiplier applied along this object's forward axis; because it is negative, the push
	/// on the bullet points the opposite way.
	/// </summary>
	private int qowwatDaf3;

	public Transform madfa3y;

	public Transform SparkObj;

	public AudioClip BulletSound;

	public GUITexture AtleqTex;

	public Transform sniper;

	public Transform Hands;

	private float timeBetweenShots;

	/// <summary>
	/// Earliest Time.time at which the next shot may fire; it starts at 0, so the first shot is
	/// never held back.
	/// </summary>
	private float timestamp;

	public GameObject Spark;

	/// <summary>
	/// Both defaults are set here because neither field is serialized, so the Inspector cannot
	/// override them.
	/// </summary>
	public Shoot()
	{
		qowwatDaf3 = -45000;
		timeBetweenShots = 1.5f;
	}

	/// <summary>
	/// Runs once per scene load before any Update, so ammo and counters are fresh before input is
	/// read.
	/// </summary>
	public virtual void Awake()
	{
		AdjustBulletsNum();
		LevelIsEnd = false;
		UsedBulletsNum = 0;
	}

	public virtual void Update()
	{
		HideAndShowShootTex();
		// Only touches in their Began phase count, so a held finger fires once; if two touches
		// begin on the button in the same frame, the first shot sets timestamp and the cooldown
		// blocks the second.
		if (Input.touches.Length >= 1)
		{
			for (int i = 0; i < Input.touchCount; i++)
			{
				if (Input.GetTouch(i).phase == TouchPhase.Began)
				{
					// ShootTouch does not test WtsMissionHidden or LevelIsEnd itself, so those
					// checks must stay here.
					if (AtleqTex.HitTest(Input.GetTouch(i).position) && WtsMissionHidden && !LevelIsEnd)
					{
						ShootTouch();
					}
				}
			}
		}
		MinBulletNum();
		ShootWithoutSniper();
	}

	public virtual void ShootWithoutSniper()
	{
		// Fires when left Ctrl is released, and only if neither DisableShoot flag is set, the
		// cooldown has passed, the overlay is hidden, the level is live and ammo remains. Example:
		// a shot at Time.time 10 sets timestamp to 11.5, so any release before 11.5 does nothing.
		if (!DisableShoot.Levelfinished && !DisableShoot.LevelFailedVar && Input.GetKeyUp("left ctrl") && !(Time.time < timestamp) && WtsMissionHidden && !LevelIsEnd && BulletNum > 0)
		{
			((Animation)Me.GetComponent(typeof(Animation))).Stop("BreathZoom");
			// The identity rotation makes the bullet's local axes match world axes, so the
			// relative force below acts along this object's world forward, reversed by the
			// negative multiplier.
			Transform bullet = (Transform)Object.Instantiate(Bullet, madfa3y.position, Quaternion.identity);
			((Rigidbody)bullet.GetComponent(typeof(Rigidbody))).AddRelativeForce(transform.forward * qowwatDaf3);
			// Only the key path spawns this spark; ShootTouch does not.
			Object.Instantiate(Spark, SparkObj.transform.position, Quaternion.identity);
			timestamp = Time.time + timeBetweenShots;
			BulletNum--;
			UsedBulletsNum++;
			((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(BulletSound, 0.7f);
			// Recoil kick: sniper up 0.06, Hands up 0.04, Me up 4.5 and right 2. ReturnSniper
			// subtracts exactly these amounts, so a change here must be matched there or the view
			// drifts with every shot.
			Vector3 sniperPosition = sniper.position;
			sniperPosition.y += 0.06f;
			sniper.position = sniperPosition;
			Vector3 handsPosition = Hands.position;
			handsPosition.y += 0.04f;
			Hands.position = handsPosition;
			Vector3 mePosition = Me.transform.position;
			mePosition.y += 4.5f;
			mePosition.x += 2f;
			Me.transform.position = mePosition;
			// The call is looked up by method name, so renaming ReturnSniper stops the kick from
			// being undone.
			Invoke("ReturnSniper", 0.04f);
		}
	}

	/// <summary>
	/// Moves by relative offsets instead of restoring saved positions, so any other motion applied
	/// to these objects during the 0.04 s gap is kept.
	/// </summary>
	public virtual void ReturnSniper()
	{
		Vector3 sniperPosition = sniper.position;
		sniperPosition.y -= 0.06f;
		sniper.position = sniperPosition;
		Vector3 handsPosition = Hands.position;
		handsPosition.y -= 0.04f;
		Hands.position = handsPosition;
		Vector3 mePosition = Me.transform.position;
		mePosition.y -= 4.5f;
		mePosition.x -= 2f;
		Me.transform.position = mePosition;
		// Restarts the breathing sway that was stopped at fire time, but only while zoomIn.Zoomed
		// is set.
		if (zoomIn.Zoomed)
		{
			((Animation)Me.GetComponent(typeof(Animation))).Play("BreathZoom");
		}
	}

	public virtual void MinBulletNum()
	{
		// Resets any negative count to zero once per frame.
		if (BulletNum <= 0)
		{
			BulletNum = 0;
		}
	}

	public virtual void ShootTouch()
	{
		// Uses the same gates as the key path except the overlay and level-end checks, which
		// Update applies before calling this.
		if (!DisableShoot.Levelfinished && !DisableShoot.LevelFailedVar && !(Time.time < timestamp) && BulletNum > 0)
		{
			((Animation)Me.GetComponent(typeof(Animation))).Stop("BreathZoom");
			Transform bullet = (Transform)Object.Instantiate(Bullet, madfa3y.position, Quaternion.identity);
			((Rigidbody)bullet.GetComponent(typeof(Rigidbody))).AddRelativeForce(transform.forward * qowwatDaf3);
			timestamp = Time.time + timeBetweenShots;
			BulletNum--;
			UsedBulletsNum++;
			((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(BulletSound, 0.7f);
			Vector3 sniperPosition = sniper.position;
			sniperPosition.y += 0.06f;
			sniper.position = sniperPosition;
			Vector3 handsPosition = Hands.position;
			handsPosition.y += 0.04f;
			Hands.position = handsPosition;
			Vector3 mePosition = Me.transform.position;
			mePosition.y += 4.5f;
			mePosition.x += 2f;
			Me.transform.position = mePosition;
			Invoke("ReturnSniper", 0.04f);
		}
	}

	public virtual void HideAndShowShootTex()
	{
		// Mirrors WtsMissionHidden onto the button every frame: while the overlay is hidden, the
		// button shows and accepts hits.
		if (!WtsMissionHidden)
		{
			AtleqTex.enabled = false;
		}
		else if (WtsMissionHidden)
		{
			AtleqTex.enabled = true;
		}
	}

	public virtual void AdjustBulletsNum()
	{
		// Matches the exact scene name. For example, Mission5 sets the label " Mission 5 " and 7
		// bullets. A name outside Mission1 to Mission24 leaves the label unchanged and leaves
		// BulletNum at whatever its static value already was.
		if (Application.loadedLevelName == "Mission1")
		{
			MissionNumberText.text = " Mission 1 ";
			BulletNum = 12;
		}
		else if (Application.loadedLevelName == "Mission2")
		{
			MissionNumberText.text = " Mission 2 ";
			BulletNum = 10;
		}
		else if (Application.loadedLevelName == "Mission3")
		{
			MissionNumberText.text = " Mission 3 ";
			BulletNum = 15;
		}
		else if (Application.loadedLevelName == "Mission4")
		{
			MissionNumberText.text = " Mission 4 ";
			BulletNum = 12;
		}
		else if (Application.loadedLevelName == "Mission5")
		{
			MissionNumberText.text = " Mission 5 ";
			BulletNum = 7;
		}
		else if (Application.loadedLevelName == "Mission6")
		{
			MissionNumberText.text = " Mission 6 ";
			BulletNum = 7;
		}
		else if (Application.loadedLevelName == "Mission7")
		{
			MissionNumberText.text = " Mission 7 ";
			BulletNum = 12;
		}
		else if (Application.loadedLevelName == "Mission8")
		{
			MissionNumberText.text = " Mission 8 ";
			BulletNum = 11;
		}
		else if (Application.loadedLevelName == "Mission9")
		{
			MissionNumberText.text = " Mission 9 ";
			BulletNum = 6;
		}
		else if (Application.loadedLevelName == "Mission10")
		{
			MissionNumberText.text = " Mission 10 ";
			BulletNum = 7;
		}
		else if (Application.loadedLevelName == "Mission11")
		{
			MissionNumberText.text = " Mission 11 ";
			BulletNum = 14;
		}
		else if (Application.loadedLevelName == "Mission12")
		{
			MissionNumberText.text = " Mission 12 ";
			BulletNum = 7;
		}
		else if (Application.loadedLevelName == "Mission13")
		{
			MissionNumberText.text = " Mission 13 ";
			BulletNum = 10;
		}
		else if (Application.loadedLevelName == "Mission14")
		{
			MissionNumberText.text = " Mission 14 ";
			BulletNum = 4;
		}
		else if (Application.loadedLevelName == "Mission15")
		{
			MissionNumberText.text = " Mission 15 ";
			BulletNum = 14;
		}
		else if (Application.loadedLevelName == "Mission16")
		{
			MissionNumberText.text = " Mission 16 ";
			BulletNum = 7;
		}
		else if (Application.loadedLevelName == "Mission17")
		{
			MissionNumberText.text = " Mission 17 ";
			BulletNum = 10;
		}
		else if (Application.loadedLevelName == "Mission18")
		{
			MissionNumberText.text = " Mission 18 ";
			BulletNum = 10;
		}
		else if (Application.loadedLevelName == "Mission19")
		{
			MissionNumberText.text = " Mission 19 ";
			BulletNum = 8;
		}
		else if (Application.loadedLevelName == "Mission20")
		{
			MissionNumberText.text = " Mission 20 ";
			BulletNum = 3;
		}
		else if (Application.loadedLevelName == "Mission21")
		{
			MissionNumberText.text = " Mission 21 ";
			BulletNum = 6;
		}
		else if (Application.loadedLevelName == "Mission22")
		{
			MissionNumberText.text = " Mission 22 ";
			BulletNum = 13;
		}
		else if (Application.loadedLevelName == "Mission23")
		{
			MissionNumberText.text = " Mission 23 ";
			BulletNum = 7;
		}
		else if (Application.loadedLevelName == "Mission24")
		{
			MissionNumberText.text = " Mission 24 ";
			BulletNum = 4;
		}
	}
}

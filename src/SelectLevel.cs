/*
 * Runs the level-select screen. On load it sends an ad message, resets the time scale, and reads
 * how many missions are cleared. Each frame it reveals the unlocked levels. Touch-begin highlights
 * a level or the back button; touch-end records the chosen level, loads the hill scene for
 * unlocked levels, or goes back to the main menu. On Android, the Escape key also returns to the
 * main menu after a short delay.
 */
#pragma warning disable 109
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class SelectLevel : MonoBehaviour
{
	public GUITexture back;
	public GUITexture laoding;
	public GameObject[] lockedImg;
	public GUITexture[] levels;
	public Texture2D[] normalTexutre;
	public Texture2D[] levelSecelctor;
	public Texture2D[] backSecelctor;
	public int unlocked;
	public AudioClip button_click;
	public virtual void Start()
	{
		GameObject.Find("Ads").SendMessage("ShowHeyZap", SendMessageOptions.DontRequireReceiver);
		// The time scale is reset here because the pause menu can leave the game slowed.
		Time.timeScale = 1;
		// MissionClear holds the highest unlocked level index; a missing key reads as 0, so only
		// level 0 is open.
		unlocked = PlayerPrefs.GetInt("MissionClear");
		laoding.active = (false);
	}

	public virtual void Update()
	{
		// This runs every frame. Because it only unlocks and never relocks, a level stays revealed
		// for the life of the scene.
		lock_unlock();
		if ((Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape)))
		{
			// Holding the key starts a new coroutine on each frame, and each one loads the main
			// menu after 0.2 seconds.
			StartCoroutine(level_to_load());
		}

		if ((Input.touchCount > 0))
		{
			int beganLevel;
			int endedLevel;
			int touchIndex = 0;
			Touch[] touches = Input.touches;
			for (int touchCount = touches.Length; touchIndex < touchCount; touchIndex++)
			{
				if ((touches[touchIndex].phase == TouchPhase.Began))
				{
					for (beganLevel = 0; beganLevel < levels.Length; beganLevel++)
					{
						if ((levels[beganLevel].HitTest(touches[touchIndex].position)))
						{
							// A level's highlight texture comes from the same index in
							// levelSecelctor.
							levels[beganLevel].texture = levelSecelctor[beganLevel];
							if ((PlayerPrefs.GetInt("Sound") == 0))
							{
								audio.PlayOneShot(button_click);
							}
						}
					}

					if ((back.HitTest(touches[touchIndex].position)))
					{
						if ((PlayerPrefs.GetInt("Sound") == 0))
						{
							audio.PlayOneShot(button_click);
						}

						back.texture = backSecelctor[1];
					}
				}
				else if ((touches[touchIndex].phase == TouchPhase.Ended))
				{
					for (endedLevel = 0; endedLevel < levels.Length; endedLevel++)
					{
						if ((levels[endedLevel].HitTest(touches[touchIndex].position)))
						{
							GameObject.Find("Ads").SendMessage("HideAdmobBanner", SendMessageOptions.DontRequireReceiver);
							// The chosen index is saved before the lock check, so touching a
							// locked level still overwrites the stored level.
							PlayerPrefs.SetInt("level", endedLevel);
							// Only indices up to unlocked load. Indices 0 to 9 load the hill
							// scene; higher indices load nothing.
							if ((endedLevel <= unlocked))
							{
								if ((endedLevel >= 0 && endedLevel <= 4))
								{
									Application.LoadLevel("hill");
									laoding.active = (true);
								}
								else if ((endedLevel >= 5 && endedLevel <= 9))
								{
									Application.LoadLevel("hill");
									laoding.active = (true);
								}
							}
						}
					}

					if ((back.HitTest(touches[touchIndex].position)))
					{
						Application.LoadLevel("MainMenuHill");
					}

					// Every ended touch restores all level textures and the back button texture.
					for (int level = 0; level < levels.Length; level++)
					{
						levels[level].texture = normalTexutre[level];
					}

					back.texture = backSecelctor[0];
				}
			}
		}
	}

	/// <summary>
	/// Hides the lock image and shows the button for indices 0 through unlocked, capped by the
	/// number of levels. For example, unlocked = 2 opens levels 0, 1 and 2. lockedImg must be at
	/// least as long as the range covered.
	/// </summary>
	public virtual void lock_unlock()
	{
		for (int i = 0; i <= unlocked && i < levels.Length; i++)
		{
			lockedImg[i].active = (false);
			levels[i].active = (true);
		}
	}

	public virtual IEnumerator level_to_load()
	{
		yield return new WaitForSeconds(0.2f);
		Application.LoadLevel("MainMenuHill");
	}

	public virtual void Main()
	{
	}
}

/*
 * Runs the in-game pause menu from touch input. A touch that begins on the pause, resume, quit or
 * replay button swaps in its pressed texture and may play a click. A touch that ends acts on the
 * button under it and then resets all four textures. PauseMenu moves the window into view and,
 * after a short wait, nearly freezes time and hides the HUD, text, missions and map camera.
 * Resume, quit and replay each restore normal time and volume and clear the static isPaused flag
 * that other scripts can read.
 */
#pragma warning disable 109
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class Pause : MonoBehaviour
{
	public GUITexture pause;
	public GUITexture resume;
	public GUITexture quit;
	public GUITexture rePlay;
	public Texture2D[] pauseSelectors;
	public Texture2D[] resumeSelectors;
	public Texture2D[] quitSelectors;
	public Texture2D[] replaySelectors;
	public GameObject pasuseWindow;
	public GameObject HUD;
	public GameObject text;
	public GameObject missions;
	public GameObject MapCamra;
	public GUITexture pauseTexture;
	[NonSerialized]
	public static bool isPaused;
	public AudioClip button_click;
	public GameObject bg_Music;
	public GameObject waitObj;
	public virtual void Start()
	{
		// The window starts hidden and is parked at y 1.5, above the visible 0 to 1 screen range
		// used by GUI textures.
		pasuseWindow.active = (false);
		pasuseWindow.transform.position = new Vector3(0.5f, 1.5f, 0f);
		isPaused = false;
	}

	public virtual void Update()
	{
		if ((Input.touchCount > 0))
		{
			int touchIndex = 0;
			Touch[] touches = Input.touches;
			for (int touchCount = touches.Length; touchIndex < touchCount; touchIndex++)
			{
				if ((touches[touchIndex].phase == TouchPhase.Began))
				{
					// Checks run in a fixed order, so only the first button hit by a touch reacts;
					// element 1 of each selector array is the pressed look.
					if ((pause.HitTest(touches[touchIndex].position)))
					{
						// A Sound setting of 0 means clicks are on.
						if ((PlayerPrefs.GetInt("Sound") == 0))
						{
							audio.PlayOneShot(button_click);
						}

						pause.texture = pauseSelectors[1];
					}
					else if ((resume.HitTest(touches[touchIndex].position)))
					{
						if ((PlayerPrefs.GetInt("Sound") == 0))
						{
							audio.PlayOneShot(button_click);
						}

						resume.texture = resumeSelectors[1];
					}
					else if ((quit.HitTest(touches[touchIndex].position)))
					{
						if ((PlayerPrefs.GetInt("Sound") == 0))
						{
							audio.PlayOneShot(button_click);
						}

						quit.texture = quitSelectors[1];
					}
					else if ((rePlay.HitTest(touches[touchIndex].position)))
					{
						if ((PlayerPrefs.GetInt("Sound") == 0))
						{
							audio.PlayOneShot(button_click);
						}

						rePlay.texture = replaySelectors[1];
					}
				}
				else if ((touches[touchIndex].phase == TouchPhase.Ended))
				{
					if ((pause.HitTest(touches[touchIndex].position)))
					{
						// Pausing is refused once the game is over, or while already paused.
						if ((!GameManager.is_game_over))
						{
							if (isPaused)
							{
								// This return leaves Update entirely, so remaining touches and the
								// texture reset are skipped in this frame.
								return;
							}

							StartCoroutine(PauseMenu());
						}
					}
					else if ((resume.HitTest(touches[touchIndex].position)))
					{
						// Undoes everything PauseMenu changed, including bringing the window back
						// to its parked position.
						Time.timeScale = 1;
						AudioListener.volume = 1;
						isPaused = false;
						pasuseWindow.active = (false);
						pasuseWindow.transform.position = new Vector3(0.5f, 1.5f, 0f);
						HUD.SetActive(true);
						text.SetActive(true);
						pauseTexture.enabled = true;
						missions.SetActive(true);
						MapCamra.SetActive(true);
					}
					else if ((quit.HitTest(touches[touchIndex].position)))
					{
						Time.timeScale = 1;
						AudioListener.volume = 1;
						isPaused = false;
						pasuseWindow.active = (false);
						pasuseWindow.transform.position = new Vector3(0.5f, 1.5f, 0f);
						// Time scale is restored before the scene change so the next scene does
						// not start almost frozen.
						Application.LoadLevel("MainMenuHill");
					}
					else if ((rePlay.HitTest(touches[touchIndex].position)))
					{
						Time.timeScale = 1;
						AudioListener.volume = 1;
						isPaused = false;
						pasuseWindow.active = (false);
						pasuseWindow.transform.position = new Vector3(0.5f, 1.5f, 0f);
						// Reloads the current scene by its index.
						Application.LoadLevel(Application.loadedLevel);
					}

					// Every ended touch restores the normal textures (element 0), whichever button
					// it hit.
					pause.texture = pauseSelectors[0];
					resume.texture = resumeSelectors[0];
					quit.texture = quitSelectors[0];
					rePlay.texture = replaySelectors[0];
				}
			}
		}
	}

	public virtual IEnumerator PauseMenu()
	{
		pasuseWindow.active = (true);
		// The sound is muted and the window shown at once, at y 0.5, inside the screen.
		AudioListener.volume = 0;
		// Sends a message to the object named Ads without requiring any receiver. Find will throw
		// if no such object exists.
		GameObject.Find("Ads").SendMessage("AdmobInterShow", SendMessageOptions.DontRequireReceiver);
		pasuseWindow.transform.position = new Vector3(0.5f, 0.5f, 0f);
		// The wait runs on scaled time, so it must come before the time scale drops; after it, 0.2
		// seconds would last about 200 real seconds.
		yield return new WaitForSeconds(0.2f);
		// A time scale of 0.001 instead of 0 keeps time moving very slowly rather than stopping
		// it.
		Time.timeScale = 0.001f;
		isPaused = true;
		Debug.Log("Time" + isPaused);
		HUD.SetActive(false);
		text.SetActive(false);
		pauseTexture.enabled = (false);
		missions.SetActive(false);
		MapCamra.SetActive(false);
		waitObj.SetActive(false);
	}

	public virtual void Main()
	{
	}
}

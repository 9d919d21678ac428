/*
 * Runs the main menu. Start asks the object named "Ads" to show a banner, resets the quit state
 * and restores the music and sound toggle textures and objects from PlayerPrefs, with the first
 * launch handled apart. Update handles the Android back button through a delayed quit flag and
 * processes touches in two phases. A touch beginning on a button plays a click, toggles music or
 * sound at once, or shows a pressed texture. A touch ending on play or more performs the
 * navigation and restores the normal textures.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class MainMenu : MonoBehaviour {
    public GUITexture play;
    public GUITexture more;
    public GUITexture music;
    public GUITexture sound;
    public Texture2D[] playSelectors;
    public Texture2D[] moreSelectors;
    public Texture2D[] musicSelectors;
    public Texture2D[] soundSelectors;
    public bool quit;
    [NonSerialized]
	public static bool  menu_back_press = false;
    public AudioClip button_click;
    public GameObject busSound ,BGMusic;
    public virtual IEnumerator Start() {
		// DontRequireReceiver means no error is raised when the found object has no
		// ShowAdmobBanner method.
		GameObject.Find("Ads").SendMessage("ShowAdmobBanner",SendMessageOptions.DontRequireReceiver);

        quit = false;
        Time.timeScale = 1;
        // On first launch only the flag is stored and the music texture set; the sound texture and
        // busSound keep their scene state for that run, and later launches read the stored MusicON
        // and Sound values.
        if (PlayerPrefs.GetInt("first") == 0) {
            PlayerPrefs.SetInt("first", 1);
            GetComponent<AudioSource>().Play();
            music.texture = musicSelectors[0];
        } else if (PlayerPrefs.GetInt("first") == 1) {
            if (PlayerPrefs.GetInt("MusicON") == 0) {
                GetComponent<AudioSource>().Play();
                music.texture = musicSelectors[0];
                BGMusic.SetActive(true);
            } else if (PlayerPrefs.GetInt("MusicON") == 1) {
                GetComponent<AudioSource>().Stop();
                music.texture = musicSelectors[1];
                BGMusic.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Sound") == 0) {
                sound.texture = soundSelectors[0];
                busSound.SetActive(true);
            } else if (PlayerPrefs.GetInt("Sound") == 1) {
                sound.texture = soundSelectors[1];
                busSound.SetActive(false);
            }
        }
		menu_back_press=false;

        yield return new WaitForSeconds(1);
    }

    public virtual void Update() {
        // GetKey is true on every frame the key is held, so a new enable_quit coroutine starts on
        // each of those frames; quit turns true 0.4 seconds after the first, so holding the key
        // that long, or pressing it again later, exits.
        if ((Application.platform == RuntimePlatform.Android) && Input.GetKey(KeyCode.Escape)) {
            StartCoroutine(enable_quit());
			
            if (quit) {
                Application.Quit();
            }
        }
        if (Input.touchCount > 0) {
            int j = 0;
            Touch[] touches = Input.touches;
            int touchCount = touches.Length;
            for (; (j < touchCount); j++) {
				if (touches[j].phase == TouchPhase.Began) {
                    if (play.HitTest(touches[j].position)) {
                        // The click for play depends on MusicON, and a value of 1 stops this
                        // object's audio instead.
                        if (PlayerPrefs.GetInt("MusicON") == 0) {
                            GetComponent<AudioSource>().PlayOneShot(button_click);
                        } else if (PlayerPrefs.GetInt("MusicON") == 1) {
                            GetComponent<AudioSource>().Stop();
                        }
                        play.texture = playSelectors[1];
                    }else if (music.HitTest(touches[j].position)) {
                        // The toggles act when the touch begins, which is why the Ended branch for
                        // music does nothing; the click is played before the new state is applied.
                        GetComponent<AudioSource>().PlayOneShot(button_click);
                        if (PlayerPrefs.GetInt("MusicON") == 0) {
                            PlayerPrefs.SetInt("MusicON", 1);
                            GetComponent<AudioSource>().Stop();
                            music.texture = musicSelectors[1];
                            BGMusic.SetActive(false);
                        } else if (PlayerPrefs.GetInt("MusicON") == 1) {
                            PlayerPrefs.SetInt("MusicON", 0);
                            GetComponent<AudioSource>().Play();
                            music.texture = musicSelectors[0];
                            BGMusic.SetActive(true);
                        }
                    } else if (sound.HitTest(touches[j].position)) {
                        GetComponent<AudioSource>().PlayOneShot(button_click);
                        if (PlayerPrefs.GetInt("Sound") == 0) {
                            PlayerPrefs.SetInt("Sound", 1);
                            sound.texture = soundSelectors[1];
                            busSound.SetActive(false);
                        } else if (PlayerPrefs.GetInt("Sound") == 1) {
                            PlayerPrefs.SetInt("Sound", 0);
                            sound.texture = soundSelectors[0];
                            busSound.SetActive(true);
                        }
                    } else if (more.HitTest(touches[j].position)) {
                        if (PlayerPrefs.GetInt("MusicON") == 0) {
                            GetComponent<AudioSource>().PlayOneShot(button_click);
                        }
                        more.texture = moreSelectors[1];
                    }
                } else if (touches[j].phase == TouchPhase.Ended) {
                    if (play.HitTest(touches[j].position)) {
                        Application.LoadLevel("LevelSelectionHill");
                    } else if (music.HitTest(touches[j].position)) {
                    } else if (more.HitTest(touches[j].position)) {
						Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Publisher"); 
                    }
                    play.texture = playSelectors[0];
                    more.texture = moreSelectors[0];
                }
            }
        }
    }
    /// <summary>
    /// Waits 0.4 seconds of scaled time, with timeScale set to 1 by Start, then raises both flags;
    /// neither is cleared again until Start runs.
    /// </summary>
    public virtual IEnumerator enable_quit() {
        yield return new WaitForSeconds(0.4f);
        quit = true;
		menu_back_press = true;
    }
}

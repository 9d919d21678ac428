/*
 * Drives the end-of-round screen. Start turns off the level music and map camera, applies the
 * Sound preference to this object's AudioSource, shows an ad through UnityAdsHelper and, after 2.5
 * seconds, slows time to 0.001. Update ignores input until GameManager.is_game_over is true. A
 * touch that begins on replay or quit plays a click and shows its pressed texture, and a touch
 * that ends on replay, quit or home reloads the scene, exits or loads the main menu.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class GameOver : MonoBehaviour {
    public GUITexture rePlay;
    public GUITexture quit;
    public GUITexture home;
    public Texture2D[] rePlaySelectors;
    public Texture2D[] quitSelectors;
    public Texture2D[] homeSelectors;
    public AudioClip button_click;
    public GameObject bg_Music,MapCamra;
    // Use this for initialization
    public virtual IEnumerator Start() {
		bg_Music.SetActive (false);
		MapCamra.SetActive (false);
        if (PlayerPrefs.GetInt("Sound") == 0) {
            AudioListener.volume = 1;
            GetComponent<AudioSource>().Play();
        } else if (PlayerPrefs.GetInt("Sound") == 1) {
            AudioListener.volume = 0;
            GetComponent<AudioSource>().Stop();
        }

		Debug.Log("over ads");
        
		UnityAdsHelper.ShowAd();

        // The wait uses scaled time, so a low timeScale stretches it: at 0.001 the 2.5 seconds
        // last about 2500 real seconds.
        yield return new WaitForSeconds(2.5f);
        
		Time.timeScale = 0.001f;
    }

    public virtual void Update() {
        if (!GameManager.is_game_over) {
            return;
        }
        if (Input.touchCount > 0) {
            int i = 0;
            Touch[] touches = Input.touches;
            int touchCount = touches.Length;
            for (; (i < touchCount); i++) {
                if (touches[i].phase == TouchPhase.Began) {
                    if (rePlay.HitTest(touches[i].position)) {
                        if (PlayerPrefs.GetInt("Sound") == 0) {
                            GetComponent<AudioSource>().PlayOneShot(button_click);
                        }
                        rePlay.texture = rePlaySelectors[1];
                    } else if (quit.HitTest(touches[i].position)) {
                        if (PlayerPrefs.GetInt("Sound") == 0) {
                            GetComponent<AudioSource>().PlayOneShot(button_click);
                        }
                        quit.texture = quitSelectors[1];
                    }
                } else if (touches[i].phase == TouchPhase.Ended) {
                    if (rePlay.HitTest(touches[i].position)) {
                        // timeScale goes back to 1 before leaving because it carries over into the
                        // next scene.
                        Time.timeScale = 1;
                        Application.LoadLevel(Application.loadedLevel);
                    } else if (quit.HitTest(touches[i].position)) {
                        Time.timeScale = 1;
                        Application.Quit();
                    } else if (home.HitTest(touches[i].position)) {
                        Time.timeScale = 1;
                        Application.LoadLevel("MainMenuHill");
                    }
                    rePlay.texture = rePlaySelectors[0];
                    quit.texture = quitSelectors[0];
                    home.texture = homeSelectors[0];
                }
            }
        }
    }
}

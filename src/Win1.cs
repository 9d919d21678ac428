/*
 * Drives the win screen. On start it switches off other audio objects, applies the saved sound
 * setting, hides the gameplay HUD, shows an ad and after one second nearly freezes time. While the
 * game-over flag is set, touching the replay, next or home textures shows a pressed image when the
 * touch begins. When the touch ends over a button, normal time is restored and the matching scene
 * is loaded. Every ended touch resets all three buttons to their idle image.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class Win1 : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUITexture rePlay;
    public UnityEngine.GUITexture next;
    public UnityEngine.GUITexture home;
    /// <summary>
    /// Index 0 is the idle image and index 1 the pressed image, so each array needs two entries.
    /// </summary>
    public UnityEngine.Texture2D[] rePlaySelectors;
    public UnityEngine.Texture2D[] nextSelectors;
    public UnityEngine.Texture2D[] homeSelectors;
    public UnityEngine.GameObject HUD;
    public UnityEngine.GameObject text;
    public UnityEngine.GameObject missions;
    public UnityEngine.GUITexture pauseTexture;
    public UnityEngine.AudioClip button_click;
    public UnityEngine.GameObject bg_Music;
    public UnityEngine.GameObject MapCamra;
    public UnityEngine.GameObject Sound;
    public UnityEngine.GameObject waitObj;

    public Win1()
    {
    }

    public virtual IEnumerator Start()
    {
        bg_Music.SetActive( false );
        MapCamra.SetActive( false );
        this.Sound.SetActive( false );
        waitObj.SetActive( false );

        // A stored Sound value of 0 means sound is on; a missing key also reads as 0.
        if ( UnityEngine.PlayerPrefs.GetInt( "Sound" ) == 0 )
        {
            UnityEngine.AudioListener.volume = 1;
            ( this ).audio.Play();
        }

        else
        {
            UnityEngine.AudioListener.volume = 0;
            ( this ).audio.Stop();
        }

        HUD.SetActive( false );
        text.SetActive( false );
        pauseTexture.enabled = false;
        missions.SetActive( false );
        UnityAdsHelper.ShowAd();
        UnityEngine.Debug.Log( "Win ads" );
        // The wait uses scaled time, so it finishes before the slowdown below takes effect.
        yield return new UnityEngine.WaitForSeconds( 1f );
        // Slows gameplay to a thousandth of normal speed while the screen is shown.
        UnityEngine.Time.timeScale = 0.001f;
    }

    public virtual void Update()
    {
        // Touches are ignored until GameManager reports game over.
        if ( !GameManager.is_game_over )
        {
            return;
        }

        if ( UnityEngine.Input.touchCount > 0 )
        {
            foreach ( UnityEngine.Touch touch in UnityEngine.Input.touches )
            {
                if ( touch.phase == UnityEngine.TouchPhase.Began )
                {
                    if ( rePlay.HitTest( touch.position ) )
                    {
                        // Volume is raised to 1 on any button press, but the click still plays
                        // only when the Sound setting is 0.
                        UnityEngine.AudioListener.volume = 1;

                        if ( UnityEngine.PlayerPrefs.GetInt( "Sound" ) == 0 )
                        {
                            ( this ).audio.PlayOneShot( button_click );
                        }

                        rePlay.texture = rePlaySelectors[1];
                    }

                     else if ( next.HitTest( touch.position ) )
                    {
                        UnityEngine.AudioListener.volume = 1;

                        if ( UnityEngine.PlayerPrefs.GetInt( "Sound" ) == 0 )
                        {
                            ( this ).audio.PlayOneShot( button_click );
                        }

                        next.texture = nextSelectors[1];
                    }

                     else if ( home.HitTest( touch.position ) )
                    {
                        UnityEngine.AudioListener.volume = 1;

                        if ( UnityEngine.PlayerPrefs.GetInt( "Sound" ) == 0 )
                        {
                            ( this ).audio.PlayOneShot( button_click );
                        }

                        home.texture = homeSelectors[1];
                    }
                }

                 else if ( touch.phase == UnityEngine.TouchPhase.Ended )
                {
                    if ( rePlay.HitTest( touch.position ) )
                    {
                        // timeScale has to return to 1 before loading, because it carries over
                        // into the next scene, which would otherwise run at 0.001.
                        UnityEngine.Time.timeScale = 1;
                        UnityEngine.Application.LoadLevel( UnityEngine.Application.loadedLevel );
                    }

                     else if ( next.HitTest( touch.position ) )
                    {
                        UnityEngine.Time.timeScale = 1;
                        UnityEngine.Application.LoadLevel( "LevelSelectionHill" );
                    }

                     else if ( home.HitTest( touch.position ) )
                    {
                        UnityEngine.Time.timeScale = 1;
                        UnityEngine.Application.LoadLevel( "MainMenuHill" );
                    }

                    // The reset runs on every ended touch, so lifting off outside a button clears
                    // the pressed look without changing scene.
                    rePlay.texture = rePlaySelectors[0];
                    home.texture = homeSelectors[0];
                    next.texture = nextSelectors[0];
                }
            }
        }
    }

    public virtual void Main()
    {
    }

}

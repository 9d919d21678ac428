/*
 * Works as a toggle button for a siren sound. Each click flips SoundFlag, shows the selected
 * texture, and either plays Sound (when the Sound setting allows it) or stops the audio.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class SirenBtn : MonoBehaviour
{
    public GUITexture ca;
    public string Btn_type;
    public AudioClip Sound;
    public Texture2D normalBtn;
    public Texture2D SelBtn;
    public int SoundFlag;

    public void Start()
    {
    }

    public void Update()
    {
    }

    /// <summary>
    /// Both branches show the selected texture; only the new flag value differs.
    /// </summary>
    public virtual void OnMouseDown()
    {
        if (SoundFlag == 1)
        {
            SoundFlag = 0;
            ca.texture = SelBtn;
            action_on_btns();
        }
        else
        {
            SoundFlag = 1;
            ca.texture = SelBtn;
            action_on_btns();
        }
    }

    public virtual void OnMouseUp()
    {
        // The normal texture comes back only when the siren is off, so the button stays
        // highlighted while the siren is on.
        if (SoundFlag == 0)
            ca.texture = normalBtn;
    }

    public virtual void action_on_btns()
    {
        if (SoundFlag == 1)
        {
            // A Sound setting of 0 means sound is enabled.
            if (PlayerPrefs.GetInt("Sound") == 0)
            {
                audio.clip = Sound;
                audio.Play();
            }
        }
        else
            audio.Stop();
    }
}

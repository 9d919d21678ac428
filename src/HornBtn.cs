/*
 * A GUITexture button that shows its pressed texture while held and, when Btn_type is "Horn" and
 * the Sound preference is 0, plays the Sound clip once per press on this object's AudioSource.
 */
using System;
using UnityEngine;
 [Serializable]
public class HornBtn : MonoBehaviour {
    public GUITexture bm;

    public string Btn_type;
    public AudioClip Sound;
    public Texture2D normalBtn;
    public Texture2D SelBtn;
    // Use this for initialization
    public virtual void Start() {
    }
    // Update is called once per frame
    public virtual void Update() {
    }

    public virtual void OnMouseDown() {
        bm.texture = SelBtn;
        action_on_btns();
    }

    public virtual void OnMouseUp() {
        bm.texture = normalBtn;
    }

    public virtual void action_on_btns() {
        if (Btn_type == "Horn") {
            if (PlayerPrefs.GetInt("Sound") == 0) {
                GetComponent<AudioSource>().PlayOneShot(this.Sound);
            }
        }
    }
}

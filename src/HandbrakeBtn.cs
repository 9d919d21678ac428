/*
 * A GUITexture button that shows its pressed texture while held and, when Btn_type is "handbrake",
 * toggles the car's drive and brake inputs on each press.
 */
using System;
using UnityEngine;

[Serializable]
public class HandbrakeBtn : MonoBehaviour {
    public GUITexture handbrakeBtn;
    public string Btn_type;
    public Texture2D normalBtn;
    public Texture2D SelectBtn;
    [NonSerialized]
    public static bool brake;
    public CarControl carcontrol;
    // Use this for initialization
    public virtual void Start() {
    }
    // Update is called once per frame
    public virtual void Update() {
    }

    public virtual void OnMouseDown() {
        handbrakeBtn.texture = SelectBtn;
        action_on_btns();
    }

    public virtual void OnMouseUp() {
        handbrakeBtn.texture = normalBtn;
    }

    public virtual void action_on_btns() {
        if (Btn_type == "handbrake") {
            // Example: motorInput 0.5 becomes 0 with brake and handbrake at 1; a motorInput of 0
            // or less instead releases both brakes and sets motorInput to -1.
            if(carcontrol.motorInput > 0)
            {
                Debug.Log("carcontrol.motorInput  :" + carcontrol.motorInput);
                carcontrol.motorInput=0;
                carcontrol.brakeInput=1;
                carcontrol.handbrakeInput=1;
            }else{
                carcontrol.handbrakeInput=0;
                carcontrol.brakeInput=0;
                carcontrol.motorInput=-1;
            }
        }  
    }
}

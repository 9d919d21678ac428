/*
 * Acts as a bus stop trigger. When an object tagged Bus enters, it switches the main camera to the
 * smooth-follow script, halts the bus through busControl and bumps the global checkpoint count.
 * While the bus stays inside, stayTime counts down from 3; once it reaches 2 or less the bus is
 * held, and the trigger destroys itself when it reaches 0.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class Trigger : MonoBehaviour
{
    public GameObject child;
    public float stayTime;
    public CarControl busControl;

    public GameObject[] policeofficers;
    public Animator[] animator;

    public Trigger()
    {
        // Three seconds of dwell time.
        this.stayTime = 3;
    }

    public void Start()
    {
    }

    public void Update()
    {
        // Keeps the countdown from staying negative.
        if ((this.stayTime < 0))
        {
            this.stayTime = 0;
        }
    }

    public virtual void OnTriggerEnter(Collider col)
    {
        if ((col.gameObject.tag == "Bus"))
        {
            ((CamMouseOrbit)(GameObject.Find("Main Camera").GetComponent(typeof(CamMouseOrbit)))).enabled = false;
            ((CamFixTo)(GameObject.Find("Main Camera").GetComponent(typeof(CamFixTo)))).enabled = false;
            ((CamSmoothFollow)(GameObject.Find("Main Camera")).GetComponent(typeof(CamSmoothFollow))).enabled = true;
            this.BusStop();
            // Each entry adds one checkpoint, so re-entering before this trigger is destroyed
            // counts again.
            GameManager.checkPoint++;
            Debug.Log("checkPoint =" + GameManager.checkPoint);
        }
    }

    public virtual void OnTriggerStay(Collider col)
    {
        if ((col.gameObject.tag == "Bus"))
        {
            this.stayTime -= Time.deltaTime;
            // At 60 fps each frame removes about 0.0167, so 2 is reached after about 1 s inside
            // and 0 after about 3 s.
            if ((this.stayTime <= 2))
            {
                this.BusStop();
                if ((this.stayTime <= 0))
                {
                    Destroy(gameObject);
                }
            }
        }
    }

    /// <summary>
    /// Zero throttle, full brake and handbrake, and gear 0 hold the bus still.
    /// </summary>
    public virtual void BusStop()
    {
        this.busControl.motorInput = 0;
        this.busControl.brakeInput = 1;
        this.busControl.handbrakeInput = 1;
        this.busControl.gearInput = 0;
    }

    /// <summary>
    /// Releases the brakes and sets gear 1, with throttle left at 0.
    /// </summary>
    public virtual void BusStart()
    {
        this.busControl.motorInput = 0;
        this.busControl.brakeInput = 0;
        this.busControl.handbrakeInput = 0;
        this.busControl.gearInput = 1;
    }
}

/*
 * Runs a timed pickup stop for a vehicle tagged Bus. Entering the trigger hands the main camera
 * over to CamSmoothFollow, and staying counts stayTime down. Once stayTime is at or below 5, the
 * bus is braked, the wait prompt is shown and the officers start moving. At zero the shared static
 * counter and flags are updated, the bus is released and the stop object destroys itself. Leaving
 * early resets the countdown to 5.
 */
using UnityEngine;
[System.Serializable]
public class TriggerAndpick : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject child;
    public float stayTime;
    public CarControl busControl;
    public UnityEngine.GameObject[] policeofficers;
    public UnityEngine.Animator[] animator;
    [System.NonSerialized]
    public static int pickcounter;
    [System.NonSerialized]
    public static bool pick;
    [System.NonSerialized]
    public static bool drop;
    public UnityEngine.GUITexture tapWait;

    public TriggerAndpick()
    {
        // Seconds of overlap needed; with 3 the stop triggers on the first stay frame, because 3
        // is not above 5.
        stayTime = 3;
    }

    static TriggerAndpick()
    {
    }

    public virtual void Start()
    {
        ( tapWait ).active = false;
    }

    public virtual void Update()
    {
        if ( !( stayTime >= 0 ) )
        {
            stayTime = 0;
        }
    }

    public virtual void OnTriggerEnter( UnityEngine.Collider col )
    {
        if ( ( col ).gameObject.tag == "Bus" )
        {
            ( child ).animation.Stop();
            ((CamMouseOrbit) UnityEngine.GameObject.Find( "Main Camera" ).GetComponent( typeof( CamMouseOrbit ) )).enabled = false;
            ((CamFixTo) UnityEngine.GameObject.Find( "Main Camera" ).GetComponent( typeof( CamFixTo ) )).enabled = false;
            ((CamSmoothFollow) UnityEngine.GameObject.Find( "Main Camera" ).GetComponent( typeof( CamSmoothFollow ) )).enabled = true;
        }
    }

    public virtual void OnTriggerStay( UnityEngine.Collider col )
    {
        if ( ( col ).gameObject.tag == "Bus" )
        {
            stayTime -= UnityEngine.Time.deltaTime;
            // At or below 5 the bus is held on every frame; a larger value only burns time first,
            // e.g. 7 gives 2 seconds before the stop begins.
            if ( !( stayTime > 5 ) )
            {
                BusStop();
                ( tapWait ).active = true;
                ( animator[0] ).SetFloat( "speed", 0.2f );
                ( animator[1] ).SetFloat( "speed", 0.2f );
                ((MoveTowardsBus) ( policeofficers[0] ).GetComponent( typeof( MoveTowardsBus ) )).enabled = true;
                ( policeofficers[1] ).SetActive( true );
                if ( !( stayTime > 0 ) )
                {
                    pickcounter += 1;
                    UnityEngine.Debug.Log( ("pickcounter =" + pickcounter) );
                    pick = true;
                    drop = true;
                    ( tapWait ).active = false;
                    BusStart();
                    // Removing the stop object keeps later frames from counting this pickup again.
                    UnityEngine.Object.Destroy( ( this ).gameObject );
                }
            }
        }
    }

    public virtual void OnTriggerExit( UnityEngine.Collider col )
    {
        if ( ( col ).gameObject.tag == "Bus" )
        {
            // A finished countdown is left alone; otherwise the wait restarts at a full 5 seconds
            // on re-entry.
            if ( !( stayTime <= 0 ) )
            {
                stayTime = 5;
            }
        }
    }

    public virtual void BusStop()
    {
        busControl.motorInput = 0;
        busControl.brakeInput = 1;
        busControl.handbrakeInput = 1;
        // Zero motor with both brakes on and gear 0 holds the bus still.
        busControl.gearInput = 0;
    }

    public virtual void BusStart()
    {
        // Releases both brakes and selects gear 1 but leaves motor input at 0.
        busControl.motorInput = 0;
        busControl.brakeInput = 0;
        busControl.handbrakeInput = 0;
        busControl.gearInput = 1;
    }

    public virtual void Main()
    {
    }

}

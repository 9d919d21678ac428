/*
 * Drives a car from keyboard axes and device tilt. Each Update adds drag that grows with speed,
 * estimates engine RPM, shifts gears, and then sets rear-wheel torque from the Vertical axis. It
 * also steers the front wheels from tilt smoothed against the tilt recorded at Start, combined
 * with the Horizontal axis.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class PlayerCar : MonoBehaviour
{
    private float originalWidth = 2048f;
    private float originalHeight = 1536f;
    private Vector3 scale;
    public WheelCollider FrontWheel_left;
    public WheelCollider FrontWheel_right;
    public WheelCollider RearWheel_left;
    public WheelCollider RearWheel_right;
    public float[] GearRatio;
    public int CurrentGear;
    public float EngineTorque = 600;
    public float MaxEngineRPM = 3000;
    public float MinEngineRPM = 1000;
    public float speedFactor = 1;
    /// <summary>
    /// This is set in Start, but nothing in the class reads it.
    /// </summary>
    int AccelerateVal;
    private float EngineRPM;
    private Vector3 zeroAcceleration;
    private Vector3 currentAcceleration;
    private float sensH = 10;
    private float sensV = 10;
    private float smooth = 0.5f;
    private float GetAxisH;
    private float GetAxisV;

    public void Start()
    {
        // The current device tilt becomes the neutral position, so later tilt is measured relative
        // to how the device was held at start.
        AccelerateVal = 40;
        // Puts the centre of mass at the body's local origin.
        rigidbody.centerOfMass = Vector3.zero;
        zeroAcceleration = Input.acceleration;
        currentAcceleration = Vector3.zero;
    }

    public void Update()
    {
        rigidbody.drag = rigidbody.velocity.magnitude / 240;
        // The RPM estimate averages the front-left and rear-left wheels and then applies the
        // current gear ratio.
        EngineRPM = (FrontWheel_left.rpm + RearWheel_left.rpm) / 2 * GearRatio[CurrentGear];
        ShiftGears();
        // The Vertical-axis assignment further down replaces this value in the same frame.
        RearWheel_left.motorTorque = EngineTorque / GearRatio[CurrentGear] * speedFactor;
        // Eases toward the current tilt. At 60 fps the step is about 0.0167 / 0.5 ≈ 0.033 of the
        // remaining gap per frame.
        currentAcceleration = Vector3.Lerp(currentAcceleration, Input.acceleration - zeroAcceleration,
            Time.deltaTime / smooth);
        // A tilt of 0.05 gives 0.05 × 10 = 0.5, which is added to the keyboard axis and clamped to
        // −1..1.
        GetAxisH = Mathf.Clamp(currentAcceleration.x * sensH + Input.GetAxis("Horizontal"), -1, 1);
        RearWheel_right.motorTorque = EngineTorque / GearRatio[CurrentGear] * Input.GetAxis("Vertical");
        RearWheel_left.motorTorque = EngineTorque / GearRatio[CurrentGear] * Input.GetAxis("Vertical");
        // Full input turns both front wheels 12 degrees.
        FrontWheel_right.steerAngle = 12.0f * GetAxisH;
        FrontWheel_left.steerAngle = 12.0f * GetAxisH;
    }

    /// <summary>
    /// Uses the same shifting rule as the other car, but keys off the rear-left wheel: the lowest
    /// fitting index when RPM is too high, and the highest fitting index when it is too low.
    /// </summary>
    public virtual void ShiftGears()
    {
        int index;
        if (EngineRPM >= MaxEngineRPM)
        {
            index = CurrentGear;
            for (int i = 0; i < GearRatio.Length; i++)
            {
                if (RearWheel_left.rpm * GearRatio[i] < MaxEngineRPM)
                {
                    index = i;
                    break;
                }
            }

            CurrentGear = index;
        }

        if (EngineRPM <= MinEngineRPM)
        {
            index = CurrentGear;
            for (int j = GearRatio.Length - 1; j >= 0; j--)
            {
                if (RearWheel_left.rpm * GearRatio[j] > MinEngineRPM)
                {
                    index = j;
                    break;
                }
            }

            CurrentGear = index;
        }
    }
}

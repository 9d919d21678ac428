/*
 * Drives a four-wheel car whose front wheel colliders get engine torque through an automatic
 * gearbox, gated by the static Go flag that Start raises. Each Update adds drag that grows with
 * speed, derives engine RPM from the front wheels, lets ShiftGears pick a gear, and then sets
 * front torque from that gear. Collision callbacks track whether one of the wheel transforms is
 * touching something. LoadMainMenu shows the handheld activity indicator before loading scene
 * index 0.
 */
#pragma warning disable 109
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class MyCar : MonoBehaviour
{
	/// <summary>
	/// Static so other scripts can stop or allow driving; Update does nothing while it is false.
	/// </summary>
	[NonSerialized]
	public static bool Go;
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider RareLeftWheel;
	public WheelCollider RareRightWheel;
	private float speedFactor = 1f;
	public GameObject myCar;
	public float[] GearRatio;
	private int CurrentGear;
	public float EngineTorque = 3000f;
	private float MaxEngineRPM = 3000f;
	private float MinEngineRPM = 1000f;
	private float EngineRPM;
	private int startTime;
	private int time;
	private int min;
	private int sec;
	private int fraction;
	private bool gameFinished;
	private bool isPause;
	public Transform[] checkPointArray;
	[NonSerialized]
	public static int currentCheckpoint;
	[NonSerialized]
	public static int currentLap;
	[NonSerialized]
	public static Vector3 startPos;
	[NonSerialized]
	public static int carPositionIndicator;
	[NonSerialized]
	public static int carPosition;
	public float throttle;
	private bool hasWheelContact;
	public Transform frontLeftWheel;
	public Transform frontRightWheel;
	public Transform backLeftWheel;
	public Transform backRightWheel;
	private object finishedTime;
	[NonSerialized]
	public static bool gamePause;
	private float checkNumber;
	private float originalWidth = 1024f;
	private float originalHeight = 768f;
	private Vector3 scale;
	/// <summary>
	/// Records the start time as whole seconds and keeps the spawn position in the shared static
	/// startPos.
	/// </summary>
	public virtual void Start()
	{
		Go = true;
		startTime = (int)Time.time;
		startPos = transform.position;
	}

	public virtual void Update()
	{
		if ((!Go))
		{
			return;
		}
		// Drag grows with speed: at 50 m/s it is 50 / 250 = 0.2.
		rigidbody.drag = rigidbody.velocity.magnitude / 250;
		// Engine RPM is the mean front-wheel RPM times the current ratio; ShiftGears reads it
		// straight after.
		EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2 * GearRatio[CurrentGear];
		ShiftGears();
		FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * 0.95f;
		FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * 0.95f;
		// These overwrite the 0.95 assignments above, so speedFactor sets the applied torque.
		FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * speedFactor;
		FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * speedFactor;
	}

	/// <summary>
	/// When RPM is at or above the maximum, shifts to the lowest index whose ratio brings
	/// front-left RPM under the maximum. When RPM is at or below the minimum, shifts to the highest
	/// index that keeps it over the minimum. If no ratio fits, the gear is unchanged. Example with
	/// ratios {4, 3, 2}, wheel RPM 900 and gear 0: engine RPM is 3600, index 0 gives 3600, index 1
	/// gives 2700 &lt; 3000, so the gear becomes 1.
	/// </summary>
	public virtual void ShiftGears()
	{
		int val;
		if ((EngineRPM >= MaxEngineRPM))
		{
			val = CurrentGear;
			for (int i = 0; i < GearRatio.Length; i++)
			{
				if ((FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM))
				{
					val = i;
					break;
				}
			}

			CurrentGear = val;
		}

		if ((EngineRPM <= MinEngineRPM))
		{
			val = CurrentGear;
			for (int j = GearRatio.Length - 1; j >= 0; j--)
			{
				if ((FrontLeftWheel.rpm * GearRatio[j] > MinEngineRPM))
				{
					val = j;
					break;
				}
			}

			CurrentGear = val;
		}
	}

	public virtual void OnGUI()
	{
	}

	public virtual void StopCar()
	{
	}

	/// <summary>
	/// Marks contact when the collider touching belongs to any of the four wheel transforms.
	/// </summary>
	public virtual void OnCollisionStay(Collision collision)
	{
		foreach (ContactPoint contact in collision.contacts)
		{
			if (contact.thisCollider.transform == frontLeftWheel)
				hasWheelContact = true;
			if (contact.thisCollider.transform == frontRightWheel)
				hasWheelContact = true;
			if (contact.thisCollider.transform == backLeftWheel)
				hasWheelContact = true;
			if (contact.thisCollider.transform == backRightWheel)
				hasWheelContact = true;
		}
	}

	public virtual void OnCollisionExit(Collision collisionInfo)
	{
		// Any ending collision clears the flag, even if another wheel is still touching.
		hasWheelContact = false;
	}

	public virtual IEnumerator LoadMainMenu()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
		Handheld.StartActivityIndicator();
		// A zero-second wait still defers the load to a later frame, which gives the indicator a
		// chance to appear.
		yield return new WaitForSeconds(0f);
		Application.LoadLevel(0);
	}

	public virtual void Main()
	{
	}
}

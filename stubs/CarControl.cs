// Plain stand-in for the vehicle-physics asset's car controller: it only holds the inputs that the
// game's scripts read and set. Its physics is not rebuilt.
using System;
using UnityEngine;

[Serializable]
public class CarControl : MonoBehaviour
{
    public float motorInput;
    public float brakeInput;
    public float handbrakeInput;
    public int gearInput;
}

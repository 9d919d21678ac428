// Plain stand-in for the vehicle-physics asset's camera script CamFixTo: the game's scripts only switch
// it on and off. No camera is driven.
using System;
using UnityEngine;

[Serializable]
public class CamFixTo : MonoBehaviour
{
}

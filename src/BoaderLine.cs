using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Border trigger beside the road; the bus entering it sets fall, which fails the level.
/// </summary>
[Serializable]
public class BoaderLine : MonoBehaviour
{
    [NonSerialized]
    public static bool fall;

    public void Start()
    {
        // Cleared when the level starts, because the static value survives a scene reload.
        fall = false;
    }

    public virtual void OnTriggerEnter(Collider col)
    {
        if ((col.gameObject.tag == "Bus"))
        {
            fall = true;
        }
    }
}

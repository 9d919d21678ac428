/*
 * An empty MonoBehaviour with no state and no per-frame work.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class StartMove : MonoBehaviour
{
    public void Start()
    {
    }

    public void Update()
    {
    }
}

/*
 * Each frame moves this object in a straight line toward target at speed units per second. Because
 * MoveTowards never overshoots, it comes to rest exactly on the target.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class MoveTowardsStop : MonoBehaviour
{
    public Transform target;
    public float speed;

    public void Update()
    {
        float step = speed * Time.deltaTime;
        transform.position = Vector3.MoveTowards(transform.position, target.position, step);
    }
}

/*
 * Each frame moves this object toward target's current position by at most speed times deltaTime,
 * so it follows a moving target and stops exactly on it.
 */
using System;
using UnityEngine;
[Serializable]
public class MoveTowardsBus : MonoBehaviour {
    public Transform target;
    public float speed;
    // Update is called once per frame
    public virtual void Update() {
        float step = speed * Time.deltaTime;
        base.transform.position = Vector3.MoveTowards(base.transform.position, target.position, step);
    }
}

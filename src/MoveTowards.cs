/*
 * Moves its object in a straight line toward the world point target at speed units per second,
 * switching from towardsTarget to towardsInitial once there. With willMoveBack set it then moves
 * toward a point 50 units further along z and destroys itself on reaching it. TruckSoundController
 * delays the first movement by six seconds, isOnControl disables the component after timeToStop
 * seconds, and Pause and Resume switch Update off and on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


[Serializable]
public class MoveTowards : MonoBehaviour {
    public Vector3 target;
    public Transform targ;
    float step;
    public float speed;
    public bool willMoveBack = false;
    public bool isOnEnemy = false;
    public bool isOnControl = false;
    public bool TruckSoundController = false;
    public float timeToStop;
    bool towardsTarget = true;
    bool towardsInitial = false;
    // Use this for initialization
    public virtual void Start() {
        if (TruckSoundController == true) {
            towardsTarget = false;
            StartCoroutine(GivePauseForSound());
        }
    }

    public virtual IEnumerator GivePauseForSound() {
        yield return new WaitForSeconds(6);
        towardsTarget = true;
    }

    // Update is called once per frame
    public virtual void Update() {
        step = this.speed * Time.deltaTime;
        Vector3 diff;
        if (this.towardsTarget == true) {
            diff = (this.target - base.transform.position);
            // diff is taken before moving, and MoveTowards lands exactly on the target once step
            // covers the rest, so the switch happens on the frame after arrival.
            if (diff == Vector3.zero) {
                this.towardsTarget = false;
                this.towardsInitial = true;
            }
            base.transform.position = Vector3.MoveTowards(base.transform.position, this.target, step);
        }
        if (this.isOnControl == true) {
            // A new StopMoving coroutine starts every frame while isOnControl is true; coroutines
            // keep running after the component is disabled, so the pending ones disable it again
            // as they finish.
            StartCoroutine(StopMoving());
        }
        if ((this.willMoveBack == true) && (this.towardsInitial == true)) {
            diff = ((this.target + new Vector3(0, 0, 50)) - base.transform.position);
            if (diff == Vector3.zero) {
                Die();
            }
            // A coroutine starts every frame and each takes a single step after three seconds, so
            // the return motion begins three seconds after arrival.
            StartCoroutine(MoveBackToInitial());
        }
    }

    // Sent by StopCar while the bus is near.
    public virtual void Pause() {
        this.enabled = false;
    }

    public virtual void Resume() {
        this.enabled = true;
    }

    public virtual void Die() {
        UnityEngine.Object.Destroy(this.gameObject);
    }

    public virtual IEnumerator MoveBackToInitial() {
        yield return new WaitForSeconds(3);
        base.transform.position = Vector3.MoveTowards(base.transform.position, (this.target + new Vector3(0, 0, 50)), step);
    }

    public virtual IEnumerator StopMoving() {
        yield return new WaitForSeconds(this.timeToStop);
        ((MoveTowards)this.gameObject.GetComponent(typeof(MoveTowards))).enabled = false;
    }
}

/*
 * Sends a NavMeshAgent through the targets waypoints in order, moving on when within 6 units of
 * the current one. When loop is set, it starts over from the first waypoint after the last.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class ai : MonoBehaviour
{
    public Transform currentTarget;
    public Transform[] targets;
    private NavMeshAgent navigation;
    private int i;
    public bool loop = true;

    public void Start()
    {
        navigation = gameObject.GetComponent<NavMeshAgent>();
        // The targets array must not be empty, because the first waypoint is read here.
        navigation.SetDestination(targets[i].transform.position);
    }

    public void Update()
    {
        // Once the index passes the last waypoint, patrolling stops unless loop resets it.
        if (i < targets.Length)
        {
            patrol();
        }
        else if (loop)
        {
            i = 0;
        }
    }

    public virtual void patrol()
    {
        // The distance is a straight line to the waypoint, not the path length.
        float d = Vector3.Distance(targets[i].position, transform.position);
        currentTarget = targets[i];
        navigation.SetDestination(targets[i].transform.position);

        if ((d < 6))
        {
            if ((i < targets.Length))
            {
                // This can take the index to targets.Length, which Update then either wraps to 0
                // or leaves as the end of the patrol.
                i = i + 1;
            }
        }
    }
}

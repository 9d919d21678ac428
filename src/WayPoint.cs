/*
 * Links waypoints into a chain through next, with one marked start published in a static field at
 * Awake. Each point answers where a follower should head and face. Gizmos draw an icon for every
 * point and, when selected, a green line to its successor.
 */
using UnityEngine;
[System.Serializable]
public class WayPoint : UnityEngine.MonoBehaviour
{
    [System.NonSerialized]
    public static WayPoint start;
    public WayPoint next;
    public bool isStart;

    public WayPoint()
    {
    }

    public virtual UnityEngine.Vector3 CalculateTargetPosition( UnityEngine.Vector3 position )
    {
        // Until the follower is within 6 units the target is this point; closer than that it
        // switches to next, e.g. at 4 units it returns next's position.
        return ( UnityEngine.Vector3.Distance( ( this ).transform.position, position ) >= 6 ) ? ( this ).transform.position
        : ( next ).transform.position;
    }

    public virtual UnityEngine.Quaternion CalculateTargetRotation( UnityEngine.Vector3 position )
    {
        return ( this ).transform.rotation;
    }

    public virtual UnityEngine.Quaternion CalculateTargetRotation2( UnityEngine.Vector3 position )
    {
        return ( next ).transform.rotation;
    }

    public virtual void Awake()
    {
        if ( isStart )
        {
            // If several points set isStart, the one whose Awake runs last wins.
            start = this;
        }
    }

    public virtual void OnDrawGizmos()
    {
        UnityEngine.Gizmos.DrawIcon( ( this ).transform.position, "Waypoint.tif" );
    }

    public virtual void OnDrawGizmosSelected()
    {
        if ( ( next != null ) )
        {
            UnityEngine.Gizmos.color = UnityEngine.Color.green;
            UnityEngine.Gizmos.DrawLine( ( this ).transform.position, ( next ).transform.position );
        }
    }

    public virtual UnityEngine.Vector3 CalculatePosition( UnityEngine.Vector3 position )
    {
        return ( next ).transform.position;
    }

    public virtual float CalPosition()
    {
        // Only the z coordinate is returned.
        return ( this ).transform.position.z;
    }

    public virtual void Main()
    {
    }

}

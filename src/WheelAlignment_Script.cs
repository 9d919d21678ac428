/*
 * Keeps a visual wheel mesh matched to its WheelCollider each frame. It casts down from the
 * collider centre to place the wheel on the ground, or at full suspension extension when nothing
 * is hit, then applies steering and accumulated spin to the rotation.
 */
using UnityEngine;
[System.Serializable]
public class WheelAlignment_Script : UnityEngine.MonoBehaviour
{
    public UnityEngine.WheelCollider CorrespondingCollider;
    private float RotationValue = 0.0f;

    public WheelAlignment_Script()
    {
    }

    public virtual void Update()
    {
        UnityEngine.RaycastHit myRayHit = new UnityEngine.RaycastHit();
        UnityEngine.Vector3 currentWheelPosition = ( CorrespondingCollider ).transform.TransformPoint( CorrespondingCollider.center );

        // The ray length of suspension plus radius covers full travel; a hit puts the wheel centre
        // one radius above the contact point.
        if ( UnityEngine.Physics.Raycast( currentWheelPosition, -( CorrespondingCollider ).transform.up, out myRayHit, ( CorrespondingCollider.suspensionDistance 
        + CorrespondingCollider.radius ) ) )
        {
            ( this ).transform.position = myRayHit.point + ( ( CorrespondingCollider ).transform.up * CorrespondingCollider.radius );
        }

         else 
        {
            ( this ).transform.position = currentWheelPosition - ( ( CorrespondingCollider ).transform.up * CorrespondingCollider.suspensionDistance );
        }

        ( this ).transform.rotation = ( CorrespondingCollider ).transform.rotation * UnityEngine.Quaternion.Euler( RotationValue, CorrespondingCollider.steerAngle
        , 0.0f );
        // rpm times 6 gives degrees per second (360/60); at 60 rpm the wheel turns 360 degrees
        // each second.
        RotationValue += CorrespondingCollider.rpm * 6f * UnityEngine.Time.deltaTime;
        UnityEngine.WheelHit myHit = new UnityEngine.WheelHit();
        CorrespondingCollider.GetGroundHit( out myHit );
    }

    public virtual void Main()
    {
    }

}

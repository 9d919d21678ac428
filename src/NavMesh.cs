/*
 * Each frame steers this object's NavMeshAgent toward target and picks an animation by distance:
 * walking when far, firing when near.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class NavMesh : MonoBehaviour
{
    public GameObject target;

    public void Start()
    {
    }

    public void Update()
    {
        // The agent is looked up again on every frame; the object must carry a NavMeshAgent.
        NavMeshAgent navigation = gameObject.GetComponent<NavMeshAgent>();
        navigation.SetDestination(target.transform.position);
        // More than 8 units of path left plays Walking; 8 or less plays Fire_standing.
        if ((navigation.remainingDistance > 8))
        {
            animation.Play("Walking");
        }
        else
        {
            animation.Play("Fire_standing");
        }
    }
}

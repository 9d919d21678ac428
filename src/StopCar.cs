/*
 * Pauses its own object while within 18 units of bus and resumes it once it moves away, by sending
 * messages to that object.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class StopCar : MonoBehaviour
{
    public GameObject car;
    public GameObject bus;

    public bool ispause;

    public void Start()
    {
    }

    public void Update()
    {
        // The Pause message is sent on every frame spent inside the 18-unit range.
        if ((Vector3.Distance(transform.position, bus.transform.position) <= 18))
        {
            ispause = true;
            gameObject.transform.SendMessage("Pause", SendMessageOptions.DontRequireReceiver);
        }
        else if (ispause)
        {
            gameObject.transform.SendMessage("Resume", SendMessageOptions.DontRequireReceiver);
            ispause = false;
        }
    }
}

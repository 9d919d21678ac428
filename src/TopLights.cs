/*
 * Alternates red and blue light intensities between 0 and 4 to flash a pair of lights.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class TopLights : MonoBehaviour
{
    private bool on;
    public Light Redlight;
    public Light Bluelight;

    public void Start()
    {
    }

    public void Update()
    {
        // A new run starts every frame, so runs overlap. Each one reads on when it begins and
        // flips it only after its wait.
        StartCoroutine(LightOnOff());
    }

    public virtual IEnumerator LightOnOff()
    {
        // When on is set, red goes off at once and blue turns on 0.3 s later; otherwise red comes
        // on and blue goes off 0.5 s later.
        if ((this.on))
        {
            Redlight.intensity = 0;
            yield return new WaitForSeconds(0.3f);
            Bluelight.intensity = 4;
            this.on = false;
        }
        else
        {
            Redlight.intensity = 4;
            yield return new WaitForSeconds(0.5f);
            Bluelight.intensity = 0;
            this.on = true;
        }
    }
}

/*
 * Starts or stops this object's audio source when the scene starts, based on the stored MusicON
 * setting.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class Music : MonoBehaviour
{
    public void Start()
    {
        // A value of 0 plays and 1 stops; any other value leaves the source as it is.
        if (PlayerPrefs.GetInt("MusicON") == 0)
        {
            audio.Play();
        }
        else if (PlayerPrefs.GetInt("MusicON") == 1)
        {
            audio.Stop();
        }
    }
    public void Update()
    {
    }
}

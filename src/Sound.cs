/*
 * Plays or stops this object's audio at scene start according to the stored Sound setting: 0 plays
 * and 1 stops.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class Sound : MonoBehaviour
{
	public void Start()
	{
		if ((PlayerPrefs.GetInt("Sound") == 0))
		{
			audio.Play();
		}
		else if ((PlayerPrefs.GetInt("Sound") == 1))
		{
			audio.Stop();
		}
	}

	public void Update()
	{
	}
}

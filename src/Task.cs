/*
 * Reloads the current scene when the replay or next button is clicked.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class Task : MonoBehaviour
{
    public GUITexture replay;
    public GUITexture next;
    public int i;

    public void Start()
    {
    }

    public void Update()
    {
        // Both checks read the same click; either button hit reloads the scene, at most once for
        // each button.
        if ((Input.GetMouseButtonDown(0) && replay.HitTest(Input.mousePosition)))
        {
            Application.LoadLevel(Application.loadedLevel);
        }

        if ((Input.GetMouseButtonDown(0) && next.HitTest(Input.mousePosition)))
        {
            Application.LoadLevel(Application.loadedLevel);
        }
    }
}

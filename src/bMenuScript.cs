/*
 * Shows an example call built from a random function name and a random key, replacing it every two
 * seconds, and offers buttons that load the two example scenes.
 */
using System;
using UnityEngine;

public class bMenuScript : MonoBehaviour
{
    public GUIText Text;
    public String[] Keys;
    public String[] Functions;

    private float savetime;
    private float random;

    private void Update()
    {
        if (this.savetime + this.random < Time.time)
        {
            this.Text.text = "Example: \n" + this.Functions[UnityEngine.Random.Range(0, this.Functions.Length)] + "(" + this.Keys[UnityEngine.Random.Range(0, this.Keys.Length)] + ")";
            this.savetime = Time.time;
            // Both arguments are ints, so the integer overload with an exclusive upper bound runs
            // and always returns 2.
            this.random = UnityEngine.Random.Range(2, 3);
        }
    }

    private void OnGUI()
    {
        if (GUI.Button(new Rect((Screen.width / 1.5f), (Screen.height / 2.5f), 120f, 40f), "Example Buttons"))
        {
            Application.LoadLevel("ExampleGUITexture");
        }

        if (GUI.Button(new Rect((Screen.width / 1.5f), (Screen.height / 1.5f), 120f, 40f), "Example Axes"))
        {
            Application.LoadLevel("Example2");
        }
    }
}

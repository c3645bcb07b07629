/*
 * Offers a Menu button and a toggle that switches every paired touch-button example between state
 * mode and normal mode, showing the current mode on the toggle's label.
 */
using UnityEngine;

public class bGUITextureExample : MonoBehaviour
{
    public bTouchButtonGUITextureExample[] ExampleScripts;
    public bTouchButtonGUITexture[] Scripts;

    private bool stateMode;
    private string text = "State Mode: Off";

    private void OnGUI()
    {
        if (GUI.Button(new Rect(10, 10, 70, 30), "Menu"))
        {
            Application.LoadLevel("Menu");
        }

        if (GUI.Button(new Rect(10, 50, 150, 30), this.text))
        {
            this.stateMode = !this.stateMode;
            this.UpdateScripts(this.stateMode);
            if (this.stateMode)
            {
                this.text = "State Mode: On";
            }
            else
            {
                this.text = "State Mode: Off";
            }
        }
    }

    private void UpdateScripts(bool stateMode)
    {
        // ExampleScripts and Scripts are paired by index, so Scripts needs at least as many
        // entries as ExampleScripts.
        for (int i = 0; i < this.ExampleScripts.Length; i++)
        {
            this.ExampleScripts[i].StateMode = stateMode;
            this.Scripts[i].PressedColorOnlyInState = stateMode;
        }
    }
}

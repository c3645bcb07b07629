/*
 * Draws an immediate-mode settings overlay that switches the joystick and rotation schemes of
 * FPTouchControllerNGUI through its static setters, or loads the Menu scene. OnGUI runs on every
 * GUI event and keeps no layout between calls, so the two bool fields are the only state carried
 * between frames. Each header button flips one of them, and the option buttons under that header
 * are drawn only while it is true.
 */
using UnityEngine;

public class GUISettings_NGUI : MonoBehaviour {
    bool isOpenWindowJoystick = false;
    bool isOpenWindowRotation = false;

    void OnGUI() {
        if(GUI.Button(new Rect(0, 0, 100, 50), "Joystick"))
            isOpenWindowJoystick = !isOpenWindowJoystick;

        // Options stack down the left edge in 50-pixel steps, starting just below the Joystick
        // header, which ends at y=50.
        if(isOpenWindowJoystick) {
            if(GUI.Button(new Rect(0, 55, 150, 50), "Dynamic Joystick"))
                FPTouchControllerNGUI.SetJoystickType(FPTouchControllerNGUI.JoystickEnum.Dynamic);

            if(GUI.Button(new Rect(0, 105, 150, 50), "Static Joystick"))
                FPTouchControllerNGUI.SetJoystickType(FPTouchControllerNGUI.JoystickEnum.Static);

            if(GUI.Button(new Rect(0, 155, 200, 50), "Acceleration (Only Mobile)"))
                FPTouchControllerNGUI.SetJoystickType(FPTouchControllerNGUI.JoystickEnum.Acceleration);
        }

        // The rotation column is anchored to the right edge through Screen.width, so it follows
        // the screen's current width.
        if(GUI.Button(new Rect(Screen.width - 100, 0, 100, 50), "Rotation"))
            isOpenWindowRotation = !isOpenWindowRotation;

        if(isOpenWindowRotation) {
            if(GUI.Button(new Rect(Screen.width - 150, 55, 150, 50), "Classic"))
                FPTouchControllerNGUI.SetRotationType(FPTouchControllerNGUI.RotationEnum.Classic);

            if(GUI.Button(new Rect(Screen.width - 150, 105, 150, 50), "Joystick"))
                FPTouchControllerNGUI.SetRotationType(FPTouchControllerNGUI.RotationEnum.Joystick);

            if(GUI.Button(new Rect(Screen.width - 200, 155, 200, 50), "Acceleration (Only Mobile)"))
                FPTouchControllerNGUI.SetRotationType(FPTouchControllerNGUI.RotationEnum.Acceleration);

            if(GUI.Button(new Rect(Screen.width - 200, 205, 200, 50), "Gyroscope (Only Mobile)"))
                FPTouchControllerNGUI.SetRotationType(FPTouchControllerNGUI.RotationEnum.Gyroscope);
        }

        // The left edge of the Menu button, not its centre, sits at half the screen width.
        if(GUI.Button(new Rect(Screen.width / 2, 0, 100, 50), "Menu"))
            Application.LoadLevel("Menu");
    }
}

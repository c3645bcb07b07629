/*
 * Immediate-mode debug panel. Two corner buttons open lists that switch FPTouchController's
 * joystick and rotation modes, and a centre button loads the "Menu" scene.
 */
using UnityEngine;

public class GUISettings : MonoBehaviour 
{
	/// <summary>
	/// These flags last across OnGUI calls, and each click on a corner button flips one.
	/// </summary>
	private bool isOpenWindowJoystick;
	private bool isOpenWindowRotation;
	
    void OnGUI()
    {
		if (GUI.Button(new Rect(0,0,100, 50), "Joystick"))
        {
			isOpenWindowJoystick =!isOpenWindowJoystick;
        }
				
		if (isOpenWindowJoystick)
		{
			// Options stack below the toggle in 50-pixel rows with 5-pixel gaps.
			if (GUI.Button(new Rect(0,0+55,150, 50), "Dynamic Joystick"))
		    {
				FPTouchController.SetJoystickType(FPTouchController.JoystickEnum.Dynamic);
		    }
			if (GUI.Button(new Rect(0,0+105,150, 50), "Static Joystick"))
		    {
				FPTouchController.SetJoystickType(FPTouchController.JoystickEnum.Static);
		    }
			if (GUI.Button(new Rect(0,0+155,200, 50), "Acceleration (Only Mobile)"))
		    {
				FPTouchController.SetJoystickType(FPTouchController.JoystickEnum.Acceleration);
		    }
		}
		
		if (GUI.Button(new Rect(Screen.width-100,0,100, 50), "Rotation"))
        {
			isOpenWindowRotation =!isOpenWindowRotation;
        }
		if (isOpenWindowRotation)
		{
			// The right-hand column is anchored by subtracting each button's width from
			// Screen.width.
			if (GUI.Button(new Rect(Screen.width-150,0+55,150, 50), "Classic"))
		    {
				FPTouchController.SetRotationType(FPTouchController.RotationEnum.Classic);
		    }
			if (GUI.Button(new Rect(Screen.width-150,0+105,150, 50), "Joystick"))
		    {
				FPTouchController.SetRotationType(FPTouchController.RotationEnum.Joystick);
		    }
			if (GUI.Button(new Rect(Screen.width-200,0+155,200, 50), "Acceleration (Only Mobile)"))
		    {
				FPTouchController.SetRotationType(FPTouchController.RotationEnum.Acceleration);
		    }
			if (GUI.Button(new Rect(Screen.width-200,0+205,200, 50), "Gyroscope (Only Mobile)"))
		    {
				FPTouchController.SetRotationType(FPTouchController.RotationEnum.Gyroscope);
		    }
		
		}
		

		// Loads by scene name, so a scene called "Menu" must be in the build.
		if(GUI.Button(new Rect(Screen.width/2,0,100, 50), "Menu"))
            Application.LoadLevel("Menu");
		
    }
}

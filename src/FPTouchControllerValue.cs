using UnityEngine;

/// <summary>
/// What the touch controller read this frame: Joystick moves the player (each axis -1 to 1) and
/// Rotation turns it (degrees for this frame).
/// </summary>
public static class FPTouchControllerValue {

	public static Vector2 Joystick;
	public static Vector2 Rotation;
}

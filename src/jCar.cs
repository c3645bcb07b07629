using UnityEngine;

/// <summary>
/// While ActiveBool is set, the joystick drives the car: y forward and back, x turns it.
/// </summary>
public class jCar : MonoBehaviour {

	public bool ActiveBool = false;
	public float Speed = 12f;
	public float TurnSpeed = 60f;

	void Update () {
		if (ActiveBool) {
			transform.Rotate(0, FPTouchControllerValue.Joystick.x * TurnSpeed * Time.deltaTime, 0);
			transform.Translate(0, 0, FPTouchControllerValue.Joystick.y * Speed * Time.deltaTime);
		}
	}
}

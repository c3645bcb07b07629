using UnityEngine;

/// <summary>
/// Reads the touches: one that began on the left half of the screen drives the joystick, one that
/// began on the right half the rotation. The values go to FPTouchControllerValue each frame.
/// </summary>
public class FPTouchController : MonoBehaviour {

	public enum JoystickEnum { Dynamic, Static, Acceleration }
	public enum RotationEnum { Classic, Joystick, Acceleration, Gyroscope }

	public static FPTouchController instance;

	public JoystickEnum JoystickType = JoystickEnum.Dynamic;
	public RotationEnum RotationType = RotationEnum.Classic;
	public Vector2 Sensitivity = new Vector2(20f, 20f);
	/// <summary>
	/// Stick radius in pixels, and the fixed centres of the static sticks from the bottom corners.
	/// </summary>
	public float Radius = 100f;
	public Vector2 StickCenter = new Vector2(150f, 150f);

	private int LeftID = -1;
	private int RightID = -1;
	private Vector2 LeftStart;

	void Awake () {
		instance = this;
	}

	public static void SetJoystickType(JoystickEnum type) {
		instance.JoystickType = type;
	}

	public static void SetRotationType(RotationEnum type) {
		instance.RotationType = type;
	}

	void Update () {
		Vector2 joystick = Vector2.zero;
		Vector2 rotation = Vector2.zero;
		Vector2 rightCenter = new Vector2(Screen.width - StickCenter.x, StickCenter.y);

		for (int i = 0; i < Input.touchCount; i++) {
			Touch touch = Input.GetTouch(i);
			bool ended = touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled;

			if (touch.phase == TouchPhase.Began) {
				if (touch.position.x < Screen.width / 2) {
					LeftID = touch.fingerId;
					LeftStart = touch.position;
				} else {
					RightID = touch.fingerId;
				}
			}

			if (touch.fingerId == LeftID) {
				if (ended)
					LeftID = -1;
				else
					joystick = Stick(touch.position - (JoystickType == JoystickEnum.Static ? StickCenter : LeftStart));
			} else if (touch.fingerId == RightID) {
				if (ended)
					RightID = -1;
				else if (RotationType == RotationEnum.Classic)
					rotation = touch.deltaPosition;
				else if (RotationType == RotationEnum.Joystick)
					rotation = Stick(touch.position - rightCenter);
			}
		}

		if (JoystickType == JoystickEnum.Acceleration)
			joystick = Vector2.ClampMagnitude(new Vector2(Input.acceleration.x, Input.acceleration.y), 1f);
		if (RotationType == RotationEnum.Acceleration)
			rotation = new Vector2(Input.acceleration.x, Input.acceleration.y);
		else if (RotationType == RotationEnum.Gyroscope)
			rotation = new Vector2(Input.gyro.rotationRate.y, Input.gyro.rotationRate.x);

		FPTouchControllerValue.Joystick = joystick;
		FPTouchControllerValue.Rotation = Vector2.Scale(rotation, Sensitivity) * Time.deltaTime;
	}

	Vector2 Stick(Vector2 offset) {
		return Vector2.ClampMagnitude(offset / Radius, 1f);
	}
}

/*
 * Drives the FPTouch scene with scripted clicks, touches, tilt and gyro readings, then checks the
 * camera's local Euler angles, the static joystick and rotation values, and which level gets
 * loaded. Start opens the scene and runs a first script, and Run carries on in the same scene, so
 * each step depends on the mode buttons and touches left by the steps before it.
 */
using UnityEngine;
using Xunit;

public class ControllerTests : HostTest {
	static Transform Camera => Find("Camera").transform;

	[Fact]
	public void SettingsButtonsChangeHowTheCameraTurns() {
		string shown = Start("FPTouch", "click 50 20\nframes 1\nclick 750 20\nframes 1\nshow");
		foreach (string b in new[] { "Dynamic Joystick", "Static Joystick", "Acceleration (Only Mobile)", "Classic", "Joystick", "Gyroscope (Only Mobile)" })
			Assert.Contains("button \"" + b + "\"", shown);
		Run("click 700 230\nframes 1\ngyro 0 3 0\nframes 1");
		Assert.Equal(1f, Camera.localEulerAngles.y, 3); // 3 × 20 / 60
		Run("gyro 0 0 0\nclick 700 180\nframes 1\ntilt 0 0.5 0\nframes 1");
		// A tilt of 0.5 turns the pitch by 0.5 × 20 / 60 = 1/6° in the negative direction, which
		// eulerAngles reports wrapped into 0–360.
		Assert.Equal(360f - 1f / 6, Camera.localEulerAngles.x, 2);
		Run("tilt 0 0 0\nclick 700 130\nframes 1\ntouch 1 Began 760 150\nframes 1");
		// The yaw already holds 1° from the gyro step, so one frame of the stick adds 20 / 60 and
		// gives 1.333.
		Assert.Equal(1.333f, Camera.localEulerAngles.y, 2); // a right stick at full tilt turns 20°/s
		Run("touch 1 Ended 760 150\nclick 50 180\nframes 1\ntilt 2 0 0\nframes 1");
		// In the acceleration joystick mode a tilt of 2 along x comes out held to 1.
		Assert.Equal(new Vector2(1, 0), FPTouchControllerValue.Joystick);
		Run("click 420 20\nframes 1");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void SwipeTurnsAndTiltsWithinSixtyDegrees() {
		Start("FPTouch", "touch 1 Began 600 240\nframes 1\ntouch 1 Moved 690 240 90 0\nframes 1");
		Assert.Equal(30f, Camera.localEulerAngles.y, 2);
		Run(Hold("touch 1 Moved 690 400 0 100", 10));
		Assert.Equal(300f, Camera.localEulerAngles.x, 2); // tilted up 60° and no further
		Run(Hold("touch 1 Moved 690 40 0 -100", 10));
		Assert.Equal(60f, Camera.localEulerAngles.x, 2);
	}

	[Fact]
	public void CameraBobsWhileTheStickIsHeldAndRestsAfter() {
		Start("FPTouch", "touch 0 Began 150 150\nframes 1\n" + Hold("touch 0 Moved 150 250 0 100", 20));
		Assert.NotEqual(new Vector3(0, 1.5f, 0), Camera.localPosition);
		Run("touch 0 Ended 150 250\nframes 2");
		Assert.Equal(new Vector3(0, 1.5f, 0), Camera.localPosition);
	}

	[Fact]
	public void ControllerRules() {
		Start("FPTouch", "touch 0 Began 300 150\nframes 1\ntouch 0 Moved 350 150 50 0\nframes 1");
		Assert.Equal(new Vector2(0.5f, 0), FPTouchControllerValue.Joystick); // dynamic: from where it began
		FPTouchController.SetJoystickType(FPTouchController.JoystickEnum.Static);
		Run("touch 0 Moved 350 150 0 0\nframes 1");
		Assert.Equal(new Vector2(1, 0), FPTouchControllerValue.Joystick); // static: from the fixed centre, held to 1
		Run("touch 0 Moved 200 200 0 0\nframes 1");
		// With the step before, this puts the fixed centre at (150, 150) with a reach of 100: (200
		// − 150) / 100 = 0.5 on each axis, while 350 gave 2, held to 1.
		Assert.Equal(new Vector2(0.5f, 0.5f), FPTouchControllerValue.Joystick);
		Run("touch 0 Ended 200 200\ntouch 1 Began 600 100\nframes 1\ntouch 1 Moved 630 115 30 15\nframes 1");
		Assert.Equal(Vector2.zero, FPTouchControllerValue.Joystick);
		Assert.Equal(10f, FPTouchControllerValue.Rotation.x, 4); // movement × 20 / 60
		Assert.Equal(5f, FPTouchControllerValue.Rotation.y, 4);
		Run("touch 1 Ended 630 115 30 15\nframes 1");
		Assert.Equal(Vector2.zero, FPTouchControllerValue.Rotation);
	}
}

/*
 * Exercises the bTouch touch-button kit through its Menu, ExampleGUITexture and Example2 scenes,
 * touching or clicking screen points and reading the GUIText labels and GUITexture colours the
 * buttons update. The last test calls bTouch directly, setting Time.frameCount and Time.time by
 * hand to show how touch runs, hold time, double touches, up-states and axes are worked out.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class TouchKitTests : HostTest {
	static string Text(string name) => Get<GUIText>(name).text;

	[Fact]
	public void MenuShowsAnExampleThatChangesAndItsButtonsLoadTheDemos() {
		string shown = Start("Menu", "frames 1\nshow");
		// In the show output the label's line break appears as a backslash followed by n, hence
		// the doubled backslash; the example names one of four buttons.
		Assert.Matches(new Regex(@"text ""Example: \\nbTouch\.\w+\((Jump|Fire|Left|Right)\)"""), shown);
		Assert.Contains("button \"Example Buttons\"", shown);
		Get<GUIText>("ExampleText").text = "";
		// The example is rewritten on a timer, not every frame: the cleared text lasts 100 frames
		// and is back 25 frames later.
		Run("frames 100");
		Assert.Equal("", Text("ExampleText"));
		Run("frames 25");
		Assert.StartsWith("Example: \n", Text("ExampleText"));
		Run("click 540 200\nframes 1");
		Assert.Equal("ExampleGUITexture", Application.loadedLevelName);
		Start("Menu", "click 540 330\nframes 1");
		Assert.Equal("Example2", Application.loadedLevelName);
	}

	[Fact]
	public void ButtonsShowEachEventKind() {
		Start("ExampleGUITexture", "touch 0 Began 80 240\nframes 1\ntouch 0 Stationary 80 240\nframes 1");
		Assert.StartsWith("Touch Down", Text("DownText"));
		Run("touch 1 Began 240 240\nframes 1\n" + Hold("touch 1 Stationary 240 240", 30));
		Assert.Equal("Touching \n0.48", Text("TouchText"));
		Assert.Equal("bTouch.GetTouch(Touch)", Text("TouchInfo"));
		Run("touch 1 Ended 240 240\nframes 1");
		Assert.Equal("Touch Me", Text("TouchText"));
		// Touch Up comes from Ended on the button; Touch Up 2 below comes from sliding off it.
		Run("touch 2 Began 400 240\nframes 1\ntouch 2 Stationary 400 240\nframes 1\ntouch 2 Ended 400 240\nframes 1");
		Assert.StartsWith("Touch Up \n", Text("UpText"));
		Run("touch 3 Began 560 240\nframes 1\ntouch 3 Moved 560 400\nframes 1");
		Assert.StartsWith("Touch Up 2", Text("Up2Text"));
		string tap = "touch 4 Began 720 240\nframes 1\ntouch 4 Stationary 720 240\nframes 1\ntouch 4 Ended 720 240\nframes 1\n";
		Run(tap + tap);
		Assert.StartsWith("Double Touch", Text("DoubleText"));
		Assert.Equal("bTouch.GetDoubleTouch(Double)", Text("DoubleInfo"));
	}

	[Fact]
	public void StateModeSwitchesTheLabelsAndSlidingOffEndsTheState() {
		Start("ExampleGUITexture", "click 20 60\nframes 1\nshow");
		// The mode button reads On one frame after the click.
		Assert.Contains("button \"State Mode: On\"", Run("frames 1\nshow"));
		Run("touch 1 Began 240 240\nframes 1\ntouch 1 Stationary 240 240\nframes 1");
		Assert.Equal("bTouch.GetTouchState(Touch)", Text("TouchInfo"));
		Run("touch 1 Moved 240 400\nframes 1\ntouch 1 Moved 240 240\nframes 1\ntouch 1 Ended 240 240\nframes 1");
		Assert.StartsWith("Touching", Text("TouchText")); // no up-state after leaving the button
		Run("click 20 20\nframes 1");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void PressedButtonFadesAndComesBackAndTheMouseWorksWithSimulateTouch() {
		Start("ExampleGUITexture", "mouse down 240 240\nframes 1\n" + Hold("mouse hold 240 240", 20));
		GUITexture texture = Get<GUITexture>("Touch");
		// Pressed, the button's alpha drops from 0.5 to 0.25, and 30 frames after release it is
		// back to 0.5.
		Assert.True(texture.color == new Color(0.5f, 0.5f, 0.5f, 0.25f));
		Assert.StartsWith("Touching", Text("TouchText"));
		Run("mouse up 240 240\nframes 30");
		Assert.Equal("Touch Me", Text("TouchText"));
		Assert.True(texture.color == new Color(0.5f, 0.5f, 0.5f, 0.5f));
	}

	[Fact]
	public void AxesMoveTheCubeWithinItsBoundsAndRotateTurnsIt() {
		Start("Example2", "touch 0 Began 240 96\nframes 1\n" + Hold("touch 0 Stationary 240 96", 10));
		Transform cube = Find("Cube").transform;
		Assert.Equal(1f, cube.position.x, 3);
		Assert.Equal("bTouch.GetAxis(Horizontal)", Text("CubeText"));
		Run(Hold("touch 0 Stationary 240 96", 40));
		// The cube stops at x = 3.3, and the left button below takes it to −3.3.
		Assert.Equal(3.3f, cube.position.x, 3);
		Run("touch 0 Ended 240 96\nframes 1\ntouch 1 Began 80 96\nframes 1\n" + Hold("touch 1 Stationary 80 96", 70) + "touch 1 Ended 80 96\nframes 1");
		Assert.Equal(-3.3f, cube.position.x, 3);
		Run("touch 2 Began 720 96\nframes 1\n" + Hold("touch 2 Stationary 720 96", 30));
		Assert.NotEqual(0f, cube.rotation.eulerAngles.y);
		Assert.Equal("bTouch.GetTouch(Rotate)", Text("CubeText"));
		Run("touch 2 Ended 720 96\nclick 20 60\nframes 1\ntouch 3 Began 240 96\nframes 1\ntouch 3 Stationary 240 96\nframes 1\ntouch 3 Moved 240 400\nframes 1");
		Assert.Equal("bTouch.GetAxisState(Horizontal)", Text("CubeText"));
		float x = cube.position.x;
		Run(Hold("touch 3 Stationary 240 400", 5));
		Assert.Equal(x, cube.position.x); // slid off: the state axis stops
		Run("click 20 20\nframes 1");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void TouchRules() {
		Time.frameCount = 100; Time.time = 10f;
		// false marks an up-state that GetTouchUpState2 reports, true one that GetTouchUpState
		// reports.
		bTouch.SetTouch("r"); bTouch.SetTouchUpState("r", false);
		Assert.True(bTouch.GetTouchDown("r"));
		Assert.True(bTouch.GetTouchUpState2("r"));
		Assert.False(bTouch.GetTouchUpState("r"));
		Time.frameCount = 101; Time.time = 10.5f;
		bTouch.SetTouch("r");
		Assert.False(bTouch.GetTouchDown("r"));
		// Frame 101 follows frame 100, so the run goes on and the hold time is 10.5 − 10 = 0.5.
		Assert.Equal(0.5f, bTouch.GetHoldTime("r"));
		Time.frameCount = 103; Time.time = 10.7f;
		bTouch.SetTouch("r"); // a new run 0.7 s after the last touch-down
		Assert.True(bTouch.GetTouchDown("r"));
		Assert.False(bTouch.GetDoubleTouch("r"));
		Time.frameCount = 105; Time.time = 10.9f;
		bTouch.SetTouch("r"); bTouch.SetTouchUpState("r", true);
		// Frame 104 was skipped, so frame 105 starts another run only 10.9 − 10.7 = 0.2 s after
		// the previous touch-down, which counts as a double touch.
		Assert.True(bTouch.GetDoubleTouch("r"));
		Assert.True(bTouch.GetTouchUpState("r"));
		Assert.False(bTouch.GetTouchUpState2("r"));
		bTouch.SetAxis("n", "p", "axis");
		bTouch.SetTouch("p");
		// SetAxis takes the negative name, the positive name and the axis name; touching p gives
		// 1.
		Assert.Equal(1f, bTouch.GetAxis("axis"));
		bTouch.SetTouch("n");
		// Both n and p have now been touched in frame 105, and the axis reads 0.
		Assert.Equal(0f, bTouch.GetAxis("axis"));
		Assert.Equal(0f, bTouch.GetAxisState("axis"));
		// A name never touched gives false and a hold time of 0 rather than an error.
		Assert.False(bTouch.GetTouch("never"));
		Assert.Equal(0f, bTouch.GetHoldTime("never"));
	}
}

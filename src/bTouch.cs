using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Touch state of every bTouch key and axis. The buttons set it while they update; what they set is
/// read in the same frame (Time.frameCount) by the scripts that update after them.
/// </summary>
public static class bTouch {

	/// <summary>
	/// A run of frames in which a key is set; it starts when the key was not set in the frame before.
	/// </summary>
	class Run {
		public int Frame = -1;
		public int DownFrame = -1;
		public float HoldStart;

		/// <summary>
		/// Marks this frame; true when it starts a run.
		/// </summary>
		public bool Set() {
			if (Frame == Time.frameCount)
				return false;
			bool down = Frame != Time.frameCount - 1;
			if (down) {
				DownFrame = Time.frameCount;
				HoldStart = Time.time;
			}
			Frame = Time.frameCount;
			return down;
		}

		public bool Now { get { return Frame == Time.frameCount; } }
		public float HoldTime { get { return Frame < 0 ? 0 : Time.time - HoldStart; } }
	}

	class KeyState {
		public Run Touch = new Run();
		public Run State = new Run();
		public int UpFrame = -1;
		public int UpStateFrame = -1;
		public int UpState2Frame = -1;
		public int DoubleFrame = -1;
		public float LastDown = -1f;
	}

	/// <summary>
	/// Two touch-downs of one key this close together make a double touch.
	/// </summary>
	const float DoubleTouchTime = 0.3f;

	static Dictionary<string, KeyState> Keys = new Dictionary<string, KeyState>();
	static Dictionary<string, string[]> Axes = new Dictionary<string, string[]>();

	static KeyState Get(string key) {
		KeyState state;
		if (!Keys.TryGetValue(key, out state))
			Keys[key] = state = new KeyState();
		return state;
	}

	public static void SetTouch(string key) {
		KeyState k = Get(key);
		if (k.Touch.Set()) {
			if (k.LastDown >= 0 && Time.time - k.LastDown <= DoubleTouchTime)
				k.DoubleFrame = Time.frameCount;
			k.LastDown = Time.time;
		}
	}

	public static void SetTouchState(string key) {
		Get(key).State.Set();
	}

	public static void SetTouchUp(string key) {
		Get(key).UpFrame = Time.frameCount;
	}

	/// <summary>
	/// True: released on the button without having left it. False: the finger slid off.
	/// </summary>
	public static void SetTouchUpState(string key, bool state) {
		if (state)
			Get(key).UpStateFrame = Time.frameCount;
		else
			Get(key).UpState2Frame = Time.frameCount;
	}

	public static void SetAxis(string keyNegative, string keyPositive, string axis) {
		Axes[axis] = new string[] { keyNegative, keyPositive };
	}

	public static bool GetTouchDown(string key) { return Get(key).Touch.DownFrame == Time.frameCount; }
	public static bool GetTouch(string key) { return Get(key).Touch.Now; }
	public static bool GetTouchUp(string key) { return Get(key).UpFrame == Time.frameCount; }
	public static bool GetTouchState(string key) { return Get(key).State.Now; }
	public static bool GetTouchUpState(string key) { return Get(key).UpStateFrame == Time.frameCount; }
	public static bool GetTouchUpState2(string key) { return Get(key).UpState2Frame == Time.frameCount; }
	public static bool GetDoubleTouch(string key) { return Get(key).DoubleFrame == Time.frameCount; }
	public static float GetHoldTime(string key) { return Get(key).Touch.HoldTime; }
	public static float GetHoldTimeState(string key) { return Get(key).State.HoldTime; }

	/// <summary>
	/// 1 while the positive key is held, -1 while the negative one is, 0 with neither or both.
	/// </summary>
	public static float GetAxis(string axis) {
		return Axis(axis, false);
	}

	public static float GetAxisState(string axis) {
		return Axis(axis, true);
	}

	static float Axis(string axis, bool state) {
		string[] keys;
		if (!Axes.TryGetValue(axis, out keys))
			return 0;
		Run negative = state ? Get(keys[0]).State : Get(keys[0]).Touch;
		Run positive = state ? Get(keys[1]).State : Get(keys[1]).Touch;
		return (positive.Now ? 1 : 0) - (negative.Now ? 1 : 0);
	}
}

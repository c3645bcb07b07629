using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Touch state of every bTouch key and axis. The buttons set it while they update; what they set is
/// read in the same frame (Time.frameCount) by the scripts that update after them.
/// </summary>
public static class bTouch {

	class KeyState {
		public int TouchFrame = -1;
		public int TouchDownFrame = -1;
		public float HoldStart;
		public int StateFrame = -1;
		public int StateDownFrame = -1;
		public float HoldStartState;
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

	/// <summary>
	/// A run starts when the key was not set in the frame before.
	/// </summary>
	public static void SetTouch(string key) {
		KeyState k = Get(key);
		if (k.TouchFrame == Time.frameCount)
			return;
		if (k.TouchFrame != Time.frameCount - 1) {
			k.TouchDownFrame = Time.frameCount;
			k.HoldStart = Time.time;
			if (k.LastDown >= 0 && Time.time - k.LastDown <= DoubleTouchTime)
				k.DoubleFrame = Time.frameCount;
			k.LastDown = Time.time;
		}
		k.TouchFrame = Time.frameCount;
	}

	public static void SetTouchState(string key) {
		KeyState k = Get(key);
		if (k.StateFrame == Time.frameCount)
			return;
		if (k.StateFrame != Time.frameCount - 1) {
			k.StateDownFrame = Time.frameCount;
			k.HoldStartState = Time.time;
		}
		k.StateFrame = Time.frameCount;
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

	public static bool GetTouchDown(string key) { return Get(key).TouchDownFrame == Time.frameCount; }
	public static bool GetTouch(string key) { return Get(key).TouchFrame == Time.frameCount; }
	public static bool GetTouchUp(string key) { return Get(key).UpFrame == Time.frameCount; }
	public static bool GetTouchState(string key) { return Get(key).StateFrame == Time.frameCount; }
	public static bool GetTouchUpState(string key) { return Get(key).UpStateFrame == Time.frameCount; }
	public static bool GetTouchUpState2(string key) { return Get(key).UpState2Frame == Time.frameCount; }
	public static bool GetDoubleTouch(string key) { return Get(key).DoubleFrame == Time.frameCount; }
	public static float GetHoldTime(string key) { KeyState k = Get(key); return k.TouchFrame < 0 ? 0 : Time.time - k.HoldStart; }
	public static float GetHoldTimeState(string key) { KeyState k = Get(key); return k.StateFrame < 0 ? 0 : Time.time - k.HoldStartState; }

	/// <summary>
	/// 1 while the positive key is held, -1 while the negative one is, 0 with neither or both.
	/// </summary>
	public static float GetAxis(string axis) {
		string[] keys;
		if (!Axes.TryGetValue(axis, out keys))
			return 0;
		return (GetTouch(keys[1]) ? 1 : 0) - (GetTouch(keys[0]) ? 1 : 0);
	}

	public static float GetAxisState(string axis) {
		string[] keys;
		if (!Axes.TryGetValue(axis, out keys))
			return 0;
		return (GetTouchState(keys[1]) ? 1 : 0) - (GetTouchState(keys[0]) ? 1 : 0);
	}
}

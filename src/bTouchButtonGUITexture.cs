/*
 * Turns a GUITexture into a button that reports Key to bTouch from touches, and from the left
 * mouse button when SimulateTouch is on. ID holds the finger that began the press on the texture,
 * or 1 for the mouse. While held, it calls SetTouch every frame, plus SetTouchState while the
 * press has never left the texture. On release it calls SetTouchUp, and SetTouchUpState(true) only
 * if the pointer stayed on the button the whole time. An optional colour fade follows
 * PressingColor.
 */
using UnityEngine;

[AddComponentMenu("bTouch Manager/GUITexture Button")]
public class bTouchButtonGUITexture : MonoBehaviour {
	
	public string Key;
	public bool SimulateTouch = false;
	
	public bool ButtonColor = false;
	public bool PressedColorOnlyInState = true;
	public Color PressedColor = new Color(0.5f,0.5f,0.5f,0.25f);
	public float DurationColor = 0.2f;
	
	/// <summary>
	/// -1 means no press is being tracked.
	/// </summary>
	private int ID = -1;
	private Color DefaultColor;
	private GUITexture guitexture;
	private bool isPressState = false;
	private bool PressingColor = false;
	
	void Start () {
		guitexture = GetComponent<GUITexture>();
		if(ButtonColor == true)
			DefaultColor = guitexture.color;
	}
	
	void Update () {
		if(ButtonColor)
			AnimationColor();
		if(SimulateTouch)
			InputMouse();
		InputTouch();
	}
	
	void AnimationColor()
	{
		if(PressingColor)
		{
			// The blend step is deltaTime*100*DurationColor, e.g. about 0.33 per frame at 60 fps
			// with 0.2; a larger value fades faster.
			guitexture.color = Color.Lerp(guitexture.color, PressedColor, Time.deltaTime*100*DurationColor);
		}
		else
		{
			// Fades back toward the colour read in Start only while the two still differ.
			if(guitexture.color != DefaultColor)
				guitexture.color = Color.Lerp(guitexture.color, DefaultColor, Time.deltaTime*100*DurationColor);
		}
	}
	
	void InputMouse()
	{
		if (Input.GetMouseButtonDown(0))
		{
			// A press counts only if it begins over the texture.
			if(guitexture.HitTest(Input.mousePosition))
			{
				ID = 1;
				PressingColor = true;
				isPressState = true;
			}
		}
		if(Input.GetMouseButtonUp(0))
		{
			if(ID == 1)
			{
				if (guitexture.HitTest(Input.mousePosition))
				{
					// Released over the button: the up-state is set only if the press never left
					// it.
					if(isPressState)
					bTouch.SetTouchUpState (Key, true);
					bTouch.SetTouchUp (Key);
				}
				else
				{
					bTouch.SetTouchUp (Key);
				}
			}
			// Cleared on every mouse release, even one not tracked by this button.
			PressingColor = false;
			isPressState = false;
			ID = -1;
		}
		if (Input.GetMouseButton(0))
		{
			if(ID == 1)
			{
				if (guitexture.HitTest(Input.mousePosition))
				{
					if(isPressState)
					bTouch.SetTouchState (Key);
					bTouch.SetTouch (Key);
				}
				else
				{
					// Dragged off the button: the touch is still reported, but the state press is
					// cancelled for the rest of this press.
					bTouch.SetTouch (Key);
					bTouch.SetTouchUpState (Key, false);
					isPressState = false;
						
					if(PressedColorOnlyInState)
						PressingColor = false;
				}
			}
		}
	}
	void InputTouch()
	{
		// Every touch is checked, and a new touch that begins on the button takes over ID.
		for (int i = 0; i < Input.touchCount; ++i) 
		{
			Touch touch = Input.GetTouch(i);
		
			if (touch.phase == TouchPhase.Began && guitexture.HitTest (touch.position))
			{
				ID = touch.fingerId;
				PressingColor = true;
				isPressState = true;
			}
			if(touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
			{
				if(touch.fingerId == ID)
				{
					if (guitexture.HitTest (touch.position))
					{
						if(isPressState)
						bTouch.SetTouchState (Key);
						bTouch.SetTouch (Key);
					}
					else
					{
						bTouch.SetTouch (Key);
						bTouch.SetTouchUpState (Key, false);
						isPressState = false;
						
						if(PressedColorOnlyInState)
							PressingColor = false;
					}
				}
			}
			if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
			{
				// Only the finger that started the press can end it; the others are ignored.
				if(touch.fingerId == ID)
				{
					if (guitexture.HitTest (touch.position))
					{
						if(isPressState)
						bTouch.SetTouchUpState (Key, true);
						bTouch.SetTouchUp (Key);
					}
					else
					{
						bTouch.SetTouchUp (Key);
					}
					// Reset so the next touch that begins on the button starts a fresh press.
					PressingColor = false;
					isPressState = false;
					ID = -1;
				}
			}
		}
	}
}

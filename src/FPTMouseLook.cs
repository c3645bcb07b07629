/*
 * Turns the transform from FPTouchControllerValue.Rotation each frame. Yaw is added to the current
 * angle with no limit, while pitch builds up in rotationY and is clamped to minimumY..maximumY;
 * the axes setting picks yaw, pitch or both.
 */
using UnityEngine;

public class FPTMouseLook : MonoBehaviour {
	public enum RotationAxes
	{
		MouseXAndY = 0,
		MouseX = 1,
		MouseY = 2
	}
	public RotationAxes axes = RotationAxes.MouseXAndY;
	/// <summary>
	/// Pitch is kept here because localEulerAngles reads back in 0..360 and could not be clamped
	/// directly.
	/// </summary>
	private float rotationY = 0.0F;
 
	public float minimumX = -360F;
	public float maximumX = 360F;
 
	public float minimumY = -60F;
	public float maximumY = 60F;
 
	void Update ()
	{
		if (axes == RotationAxes.MouseXAndY)
		{
			float rotationX = transform.localEulerAngles.y + FPTouchControllerValue.Rotation.x;
		 
			rotationY += FPTouchControllerValue.Rotation.y;
			rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);

			// Pitch is negated because a positive rotation about x tilts the view down.
			transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
		}
		else if (axes == RotationAxes.MouseX)
		{
			transform.Rotate(0, FPTouchControllerValue.Rotation.x, 0);
		}
		else
		{
			rotationY += FPTouchControllerValue.Rotation.y;
			rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
	 
			transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
		}
	}
 	
	void Start ()
	{
		// Make the rigid body not change rotation
		if (GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;
	}
}

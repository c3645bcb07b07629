/*
 * Bobs this transform's local x and y in sine waves while enabled and game_state is 0, blending
 * from the rest position toward the full bob by how far the joystick is pushed.
 */
using UnityEngine;

public class FPTHeadBob : MonoBehaviour {
	
	public bool headBobEnabled = false;
	
	public Vector2 headBobDistance;
	private Vector2 initialLocalPos;
	public float headBobSpeed = 5f;
	
	private Transform t;
	 
	// Use this for initialization
	void Start () {
		t = transform;
		initialLocalPos = t.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
	 
	    if(headBobEnabled && GameScript.game_state == 0)
	    {
		    // Sum of both stick axes capped at 1, e.g. (0.3, 0.2) gives 0.5, halfway between rest
		    // and full bob.
		    float mag = Mathf.Min(1f, Mathf.Abs(FPTouchControllerValue.Joystick.y) + Mathf.Abs(FPTouchControllerValue.Joystick.x));
		    //Horizontal
		    float pos1 = initialLocalPos.x + headBobDistance.x * Mathf.Sin (Time.time * headBobSpeed + Mathf.PI/2.0f);
		    float x = initialLocalPos.x * (1f-mag) + pos1 * mag;
		   
		    //Vertical
		    float pos2 = initialLocalPos.y + headBobDistance.y * Mathf.Sin (Time.time*2.0f*headBobSpeed);
		    // The vertical wave runs at twice the horizontal frequency, giving two dips per
		    // side-to-side sway.
		    float y = initialLocalPos.y * (1f-mag) + pos2 * mag;
			          
		 
		    t.localPosition = new Vector3 (x, y, t.localPosition.z);
	   }
	}
	 
}

/*
 * Demo that slides the object along world x from the bTouch "Horizontal" axis and spins it while
 * "Rotate" is held. It writes the API call used into a GUIText. StateMode switches between the
 * GetAxisState/GetTouchState calls and GetAxis/GetTouch.
 */
using UnityEngine;

public class bMoveCube : MonoBehaviour {

    public float SpeedRotate;
    public bool StateMode = false;
    public GUIText text;
	
    void Update () 
    {
		//State Mode Example
        if(StateMode == true)
        {
            // A tenth of the axis value per frame, not scaled by deltaTime, so speed depends on
            // frame rate.
            transform.Translate(bTouch.GetAxisState("Horizontal")/10, 0, 0, Space.World);
            if(bTouch.GetTouchDown("Left") || bTouch.GetTouchDown("Right"))
            {
                text.text = "bTouch.GetAxisState(Horizontal)";
            }

            if(bTouch.GetTouchState("Rotate"))
            {
                text.text = "bTouch.GetTouchState(Rotate)";   
              // Spins about its own x and world y, both at SpeedRotate degrees per second.
              transform.Rotate(Vector3.right * Time.deltaTime*SpeedRotate);
              transform.Rotate(Vector3.up*Time.deltaTime * SpeedRotate, Space.World);       
            }
        }
		else
		{
        //Normal Mode Example
        transform.Translate(bTouch.GetAxis("Horizontal")/10, 0, 0, Space.World);
        if(bTouch.GetTouchDown("Left") || bTouch.GetTouchDown("Right"))
        {
            text.text = "bTouch.GetAxis(Horizontal)";
        }

        if(bTouch.GetTouch("Rotate"))
        {
            text.text = "bTouch.GetTouch(Rotate)";   
          transform.Rotate(Vector3.right * Time.deltaTime*SpeedRotate);
          transform.Rotate(Vector3.up*Time.deltaTime * SpeedRotate, Space.World);       
        }
		}
		
		// Keeps x within -3.3..3.3 after either mode has moved it.
		transform.position = new Vector3(Mathf.Clamp(transform.position.x, -3.3f, 3.3f), transform.position.y, transform.position.z);
        
		
    }
	
    void OnGUI()
    {
        if(GUI.Button(new Rect(10,10, 70, 30), "Menu"))
            Application.LoadLevel("Menu");
		
        // The label shows the current mode, and each click flips it.
        if (GUI.Button(new Rect(10, 50, 150, 30), "State Mode: "+(StateMode? "On":"Off")))
        {
            StateMode = !StateMode;
			
        }
    }	

}

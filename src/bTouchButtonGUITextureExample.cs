/*
 * Polls bTouch each frame for the key in buttonkey and writes which event fired into two GUIText
 * labels, the second naming the call that matched. The public flags choose which checks run, and
 * StateMode switches the hold and release checks to their State variants. Checks run in a fixed
 * order, so a later match overwrites earlier text in the same frame.
 */
using System;
using UnityEngine;

public class bTouchButtonGUITextureExample : MonoBehaviour
{
    public String buttonkey;
    public bool isTouchDown;
    public bool isTouch;
    public bool isTouchUp;
    public bool isTouchUp2;
    public bool isDoubleTouch;
    public GUIText guitext;
    public GUIText guitextInfo;
    public bool StateMode;

    private void Update()
    {
        if (this.isTouchDown && bTouch.GetTouchDown(this.buttonkey))
        {
            // The random number changes the label on each event, which makes repeated events
            // visible.
            this.guitext.text = "Touch Down \n" + UnityEngine.Random.Range(0, 100);
            this.guitextInfo.text = "bTouch.GetTouchDown(" + this.buttonkey + ")";
        }
        if (this.isTouch)
        {
            if (this.StateMode)
            {
                if (bTouch.GetTouchState(this.buttonkey))
                {
                    // Hold time is shown with two decimals, so 1.5 seconds appears as 1.50.
                    this.guitext.text = "Touching \n" + bTouch.GetHoldTimeState(this.buttonkey).ToString("f2");
                    this.guitextInfo.text = "bTouch.GetTouchState(" + this.buttonkey + ")";
                }
            }
            else if (bTouch.GetTouch(this.buttonkey))
            {
                this.guitext.text = "Touching \n" + bTouch.GetHoldTime(this.buttonkey).ToString("f2");
                this.guitextInfo.text = "bTouch.GetTouch(" + this.buttonkey + ")";
            }

            // Checked after the hold branch, so if both match in one frame the label ends on
            // "Touch Me".
            if (this.StateMode)
            {
                if (bTouch.GetTouchUpState(this.buttonkey))
                {
                    this.guitext.text = "Touch Me";
                    this.guitextInfo.text = "bTouch.GetTouchUpState(" + this.buttonkey + ")";
                }
            }
            else if (bTouch.GetTouchUp(this.buttonkey))
            {
                this.guitext.text = "Touch Me";
                this.guitextInfo.text = "bTouch.GetTouchUp(" + this.buttonkey + ")";
            }
        }
        // Runs even when isTouch also matched, so with both flags set a release ends on "Touch
        // Up".
        if (this.isTouchUp)
        {
            if (this.StateMode)
            {
                if (bTouch.GetTouchUpState(this.buttonkey))
                {
                    this.guitext.text = "Touch Up \n" + UnityEngine.Random.Range(0, 100);
                    this.guitextInfo.text = "bTouch.GetTouchUpState(" + this.buttonkey + ")";
                }
            }
            else if (bTouch.GetTouchUp(this.buttonkey))
            {
                this.guitext.text = "Touch Up \n" + UnityEngine.Random.Range(0, 100);
                this.guitextInfo.text = "bTouch.GetTouchUp(" + this.buttonkey + ")";
            }
        }
        // These two checks ignore StateMode.
        if (this.isTouchUp2 && bTouch.GetTouchUpState2(this.buttonkey))
        {
            this.guitext.text = "Touch Up 2 \n" + UnityEngine.Random.Range(0, 100);
            this.guitextInfo.text = "bTouch.GetTouchUpState2(" + this.buttonkey + ")";
        }
        if (this.isDoubleTouch && bTouch.GetDoubleTouch(this.buttonkey))
        {
            this.guitext.text = "Double Touch \n" + UnityEngine.Random.Range(0, 100);
            this.guitextInfo.text = "bTouch.GetDoubleTouch(" + this.buttonkey + ")";
        }
    }
}

/*
 * Turns device tilt, named input axes and held NGUI buttons into the driving inputs that
 * CarController requests through GetInput. Axis values are read first. Tilt then replaces steering
 * when virtual input is off. Pressed buttons, polled while the mouse button is held and for each
 * touch, finally force throttle, brake, handbrake or steering to full values. Button state comes
 * from NGUIClickHandler components, several of them located by GameObject name.
 */
using System;
using UnityEngine;


public class MobileControllerAdapter : CarController
{
	/// <summary>
	/// Groups the handler whose pressed flag GetInput polls with a visual object and two alpha
	/// levels.
	/// </summary>
	[Serializable]
	public class TouchButton
	{
		public GameObject texture;

		public NGUIClickHandler handler;
		public float alphaButtonDown = 0.2f;
		public float alphaButtonReleased = 0.3f;
	}

	public SteerTrigger steerTrigger;
	public UISlider steerSensor;

    public TouchButton throttleButton;
    public TouchButton brakeButton;
    public TouchButton handbrakeButton;

    public TouchButton gearUpButton;
    public TouchButton gearDownButton;

    public TouchButton steerLeft;
    public TouchButton steerRigth;

    public string throttleAxis = "Throttle";
    public string brakeAxis = "Brake";
    public string steerAxis = "Horizontal";
    public string handbrakeAxis = "Handbrake";

	/// <summary>
	/// Rebinds throttle and brake to the scene objects named Gas and Brake each time the component
	/// is enabled, replacing any handler set in the inspector.
	/// </summary>
	private void OnEnable()
	{
		throttleButton.handler = GameObject.Find ("Gas").GetComponent<NGUIClickHandler> ();

        brakeButton.handler = GameObject.Find("Brake").GetComponent<NGUIClickHandler>();
	}

    protected override void GetInput(out float throttleInput, out float brakeInput, out float steerInput, out float handbrakeInput, out float clutchInput, out bool startEngineInput, out int targetGear)
    {
		// Every out parameter must be assigned, so all start neutral before any source can raise
		// them.
		clutchInput = 0;
        startEngineInput = false;
        throttleInput = 0;
        brakeInput = 0;
        handbrakeInput = 0;

        bool shiftUp = false;
        bool shiftDown = false;


        throttleInput = Input.GetAxisRaw(throttleAxis);
        steerInput = Input.GetAxisRaw(steerAxis);
		brakeInput = Input.GetAxisRaw(brakeAxis);
		handbrakeInput = Input.GetAxisRaw(handbrakeAxis);

        SettingsController s = SettingsController.instance;

        if (!s.virtualInput)
        {
            // Tilt steering: with x at 0.3 and Sensivity 2 the value is 0.6, while x at 0.8 gives
            // 1.6 and clamps to 1. Buttons checked later can still override it.
            float value = Mathf.Clamp(Input.acceleration.x * s.Sensivity, -1f, 1f);

            steerInput = value;
        }

        else
        {
            steerInput = Input.GetAxisRaw(steerAxis);
        }  

        if (Input.GetMouseButton(0))
        {
            if(GameObject.Find("Arrows"))
            {
                // Left and right handlers are looked up only while the Arrows object exists and
                // the button has no texture assigned.
                if (!steerLeft.texture)
                {
                    steerLeft.handler = GameObject.Find("Left").GetComponent<NGUIClickHandler>();
                }
                if (!steerRigth.texture)
                {
                    steerRigth.handler = GameObject.Find("Right").GetComponent<NGUIClickHandler>();
                }
            }            
           
			// The mouse path covers throttle, brake and steering, so a held click works like a
			// touch. Handbrake and gear buttons are read only in the touch loop.
			if (throttleButton != null && throttleButton.handler != null && throttleButton.handler.pressed)
			{
				throttleInput = 1;
			}

			if (brakeButton != null && brakeButton.handler != null && brakeButton.handler.pressed)
			{
				brakeInput = 1;
			}

			if (steerLeft != null && steerLeft.handler != null && steerLeft.handler.pressed)
			{
				steerInput = -1;
			}

			if (steerRigth != null && steerRigth.handler != null && steerRigth.handler.pressed)
			{
				steerInput = 1;
			}
        }

		int count = Input.touchCount;
		
		for (int i = 0; i < count; i++)
        {
			Touch touch = Input.GetTouch(i);


			// The pressed flags are not tied to a particular touch, so any touch that has not
			// ended re-applies every held button.
			if (touch.phase != TouchPhase.Ended)
			{
				if (throttleButton != null && throttleButton.handler != null && throttleButton.handler.pressed)
				{
					throttleInput = 1;
				}

				if (brakeButton != null && brakeButton.handler != null && brakeButton.handler.pressed)
				{
					brakeInput = 1;
				}

                if (handbrakeButton != null && handbrakeButton.handler != null && handbrakeButton.handler.pressed)
				{
					handbrakeInput = 1;
				}
			}

			// Shifts are read only when a touch begins, so a held gear button shifts once per new
			// touch instead of every frame.
			if (touch.phase == TouchPhase.Began)
			{
                if (gearUpButton != null && gearUpButton.handler != null && gearUpButton.handler.pressed)
				{
                    shiftUp = true;
				}
                
                if (gearDownButton != null && gearDownButton.handler != null && gearDownButton.handler.pressed)
				{
                    shiftDown = true;
                }
			}

			// Right is checked after left, so pressing both steers to 1.
			if (steerLeft != null && steerLeft.handler != null && steerLeft.handler.pressed)
			{
				steerInput = -1;
			}

			if (steerRigth != null && steerRigth.handler != null && steerRigth.handler.pressed)
			{
				steerInput = 1;
			}
		}

        targetGear = drivetrain.gear;

        // Pressing both shift buttons cancels out. From gear 3, shiftUp alone gives 4.
        if ((shiftUp && !shiftDown))
        {
            targetGear += 1;
        }
        else if (shiftDown && !shiftUp)
        {
            targetGear -= 1;
        }
    }
	
	/// <summary>
	/// Writes the throttleInput member, not GetInput's out parameter of the same name.
	/// </summary>
	public void SetThrottle()
	{
		throttleInput = 1;
	}

	public void SetBrake()
	{
		brakeInput = 1;
	}


	public void SteerLeft()
	{
		steerInput = -1;
	}

	public void SteerRight()
	{
		steerInput = 1;
	}
}

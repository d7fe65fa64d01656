/*
 * Turns player input into the selected car's steering, throttle, brake, handbrake and gear on
 * every physics step, and eases the car's brake force at low speed. Awake picks the source:
 * hardware axes in the editor, otherwise tilt or touch zones from the saved steering setting.
 * FixedUpdate calls MobileScreenControl or HardwareInputControl, which read the car's velocity to
 * choose a gear and write the inputs onto carTelemetry.Target. Both calls pass false for
 * reverseRequiresStop, so the automatic gear-change branch is the one that runs; isEBrakeOn from
 * either path feeds smart braking.
 */
using UnityEngine;

public class CarScreenControls : MonoBehaviour {
    public CarTelemetry carTelemetry;

    public CarControl carSelected;
    public bool isTiltControls;
    public bool screenControlsEnabled = true;
    public bool smartBrakingControl = true;
    
    /// <summary>
    /// Stick and zone indices are looked up separately (GetStick versus GetZone), so STICK_WHEEL
    /// and BUTTON_GAS can both be 0.
    /// </summary>
    public const int STICK_WHEEL = 0;
    public const int STICK_PEDALS = 1;
    public const int BUTTON_GAS = 0;
    public const int BUTTON_HBRAKE = 1;
    public const int SCREEN_STEER = 2;
    public const int BUTTON_BRAKE = 3;
    public const int BUTTON_LEFT = 4;
    public const int BUTTON_RIGHT = 5;

    /// <summary>
    /// One threshold used for squared forward and lateral speed, angular speed, forward speed and
    /// pedal values; as a squared speed it means under about 0.45 units per second.
    /// </summary>
    private static float GEARSPEEDMIN = 0.2f;

    TouchController controller;
    TouchStick stickWheel;
    TouchStick stickPedals;
    /// <summary>
    /// Steering sent on the mobile path; kept across steps so the left/right zones ease it in and
    /// out rather than jumping.
    /// </summary>
    private float wheelLerpValue;
    private bool isSteeringNeutral = false;
    private bool brakeRelease = false;

    private float steeringDelta;
    private Vector2 initialSteerValue;
    private float steeringAngle;
    private float hardwareSteerLerpValue;
    /// <summary>
    /// Shared by both input paths; zero until first use, then seeded and driven toward 2 (see
    /// MobileScreenControl).
    /// </summary>
    private float expSteerTime;
    private bool isEBrakeOn;
    private float lerpBrakeForceFactor = 1.0f;
    private int gasForceStraightSteer = 5;
    private int gasForceStraightSteerCount = 5;

    private bool forceHardControls = false;

    void Awake()
    {
        controller = GetComponent<TouchController>();

        if (Application.isEditor)
        {
            forceHardControls = true;
        }
        else if (GameDataScript.getSteeringControl().Equals("tilt"))
        {
            isTiltControls = true;
        }
        else
        {
            isTiltControls = false;
        }
    }
    
	// Use this for initialization
	void Start () {
        // The controller must be initialised before its sticks and zones are fetched; with tilt
        // steering the left/right zones are hidden because the accelerometer steers.
        controller.InitController();
        stickWheel = controller.GetStick(STICK_WHEEL);
        stickPedals = controller.GetStick(STICK_PEDALS);

        //Hide Touch Control (left,right)
        if(isTiltControls){
            controller.GetZone(BUTTON_LEFT).Hide();
            controller.GetZone(BUTTON_RIGHT).Hide();
        }
	}

    void FixedUpdate()
    {
        if (screenControlsEnabled == true && forceHardControls == false)
        {
            MobileScreenControl(false);     //Mobile Screen Touch Control
            if (controller.enabled == false) //back to enable control
            {
                controller.enabled = true;
            }
        }
        else
        {
            // The true passed here fills a parameter that shadows the brakeRelease field, so
            // writes inside HardwareInputControl do not persist between steps.
            HardwareInputControl(false, true);  //HardwareInput Control
        }

        if (smartBrakingControl)
        {
            CarControl carcontrol = carTelemetry.Target;

            // Returning here only skips smart braking; the input step above has already run.
            if (carcontrol == null)
                return;

            //Get Car's Speed
            float carSpeed = carcontrol.rigidbody.velocity.magnitude;
            carSpeed *= 1.3f;

            //Only on low speed, changing brake(force) value
            float TargetBrakeForceFactor = 3f;
            if (isEBrakeOn)
            {
                TargetBrakeForceFactor = 1.9f;
            }
            // Below 40 (after the 1.3 scale, about 30.8 units/s of true speed) the factor eases
            // toward 3, or 1.9 with the handbrake on; e.g. from 1 with a 0.02 s step it becomes 1
            // + 2 × 0.02 = 1.04. At 40 or more it snaps back to 1.
            if (carSpeed < 40) 
            {
                lerpBrakeForceFactor = Mathf.Lerp(lerpBrakeForceFactor, TargetBrakeForceFactor, Time.deltaTime);
            }
            else
            {
                lerpBrakeForceFactor = 1f;
            }
            carcontrol.brakeForceFactor = lerpBrakeForceFactor;
        }
    }

	void MobileScreenControl(bool reverseRequiresStop)
	{
        carSelected = carTelemetry.Target;

        if (carSelected == null)
            return;

        //**********Steering from zone or accelerator
        if (isTiltControls)
        {
            float steerAxis = Input.acceleration.x;
            // Tilt sets steering directly from the device's sideways acceleration, clamped to full
            // lock, with no easing.
            wheelLerpValue = Mathf.Clamp(steerAxis, -1.0f, 1.0f);
        }
        else
        {
		TouchZone leftSteer = controller.GetZone(BUTTON_LEFT);	
        TouchZone rightSteer = controller.GetZone(BUTTON_RIGHT);
		float steerAxis = 0.0f;
		
		if (leftSteer.Pressed(0) || leftSteer.Pressed(1))
		{
			steerAxis = -1.0f;
		}
		if (rightSteer.Pressed(0) || rightSteer.Pressed(1))
		{
			steerAxis = 1.0f;
		}
        if (steerAxis == 0.0f)
        {
            isSteeringNeutral = true;
        }
        else
        {
            isSteeringNeutral = false;
        }

        // Seeded once, e.g. 0.02 × 80 = 1.6; each steering step maps t to 1 − cos(tπ/2): 1.6 →
        // 1.81 → 1.96, converging on 2, so the ease-in fraction settles near 2/51 ≈ 0.04.
        if (expSteerTime == 0.0f)
        {
            expSteerTime = Time.deltaTime * 80.0f;
        }
        if (isSteeringNeutral == false)
        {
            expSteerTime = 1.0f - Mathf.Cos(expSteerTime * Mathf.PI * 0.5f);
            wheelLerpValue = Mathf.Lerp(wheelLerpValue, steerAxis, expSteerTime / 51.0f);
        }
        if (isSteeringNeutral == true)
        {
            // With no zone held the wheel returns toward centre by deltaTime × 13 of the remaining
            // angle each step, e.g. 0.26 at a 0.02 s step.
            wheelLerpValue = Mathf.Lerp(wheelLerpValue, 0.0f, Time.deltaTime * 13.0f);
        }
	}
		//********** Accel, Brake from zone
		float motorAxis = 0.0f;
		float brakeAxis = 0.0f;
        float handbrakeAxis = 0.0f;

        TouchZone reverseBrake = controller.GetZone(BUTTON_BRAKE);
		TouchZone forwardAccel = controller.GetZone(BUTTON_GAS);	
		TouchZone handbrakeInput = controller.GetZone(BUTTON_HBRAKE);
		
		if (reverseBrake.Pressed(0) || reverseBrake.Pressed(1))
		{
			brakeAxis = 1.0f;
        }
        // Brake release, gas press and handbrake press all mark the brakes released, which the
        // reverseRequiresStop logic needs before picking a gear from the pedals.
        if (reverseBrake.JustUniReleased())
        {
            brakeAxis = 0.0f;
            brakeRelease = true;
        }

		if (forwardAccel.Pressed(0) || forwardAccel.Pressed(1))
		{
			motorAxis = 1.0f;
            brakeRelease = true;
		}
        if (forwardAccel.JustUniReleased())
        {
            gasForceStraightSteer = gasForceStraightSteerCount;
            motorAxis = 0.0f;
        }

        if (handbrakeInput.Pressed(0) || handbrakeInput.Pressed(1))
        {
            handbrakeAxis = 1.0f;
            brakeRelease = true;
            // isEBrakeOn stays set until the zone's release is seen, and lowers the smart-braking
            // target to 1.9.
            isEBrakeOn = true;
        }
        if (handbrakeInput.JustUniReleased())
        {
            handbrakeAxis = 0.0f;
            isEBrakeOn = false;
        }


        //*************cat-speed abd gear check*****************
        //get the signed forward speed of the car
        float fVelocity = Vector3.Dot(carSelected.rigidbody.velocity, carSelected.transform.forward);
        //get the signed lateral speed of the car
        float lVelocity = Vector3.Dot(carSelected.rigidbody.velocity, carSelected.transform.right);
        float sqrVelocity = fVelocity * fVelocity;
        lVelocity *= lVelocity;
        
        //get car rotation speed in magnitude
        float magVelocity = carSelected.rigidbody.angularVelocity.magnitude;
        float motorInput = 0.0f;
        float brakeInput = 0.0f;

        if (reverseRequiresStop)
        {
            //neutral gear check, if the speed is near zero and no input is given
            if (sqrVelocity < GEARSPEEDMIN && motorAxis == 0.0f && brakeAxis == 0.0f)
            {
                brakeRelease = true;
                carSelected.gearInput = 0;
            }
            //behaviour on BRAKES-RELEASED
            if (brakeRelease)
            {
                //neutral gear behaviour
                if (sqrVelocity < GEARSPEEDMIN)
                {
                    if (brakeAxis > 0.0f)
                    {
                        carSelected.gearInput = -1; //put gear on reverse
                    }
                    if (motorAxis > 0.0f)
                    {
                        carSelected.gearInput = 1;  // put gear on forward
                    }
                }                
            }
            //behaviour on BRAKES-PRESSED
            else
            {
                //if slow velocity, and no rotation; decide which way is to go
                if ((lVelocity < GEARSPEEDMIN && magVelocity < GEARSPEEDMIN))
                {
                    //forward-reverse change
                    if (fVelocity > 0 && carSelected.gearInput <= 0)
                    {
                        if (motorAxis > 0.0f || brakeAxis > 0.0f)
                        {
                            carSelected.gearInput = 1;
                        }
                    }
                    //reverse-forward change
                    if (fVelocity < 0 && carSelected.gearInput >= 0)
                    {
                        if (motorAxis > 0.0f || brakeAxis > 0.0f)
                        {
                            carSelected.gearInput = -1;
                        }
                    }
                }
            }
            
            //input interpretation by gear
            if (carSelected.gearInput < 0)
            {
                //while going reverse
                motorInput = brakeAxis;
                brakeInput = motorAxis;
            }
            else
            {
                //while going forward
                motorInput = motorAxis;
                brakeInput = brakeAxis;
            }

            //go forward by releasing other button
            if(brakeInput > 0.0f)
            {
                brakeRelease = false;
            }
        }
        else
        {
			//auto gear change    
            //go forward
            if (fVelocity > GEARSPEEDMIN)
            {
                carSelected.gearInput = 1;
                motorInput = motorAxis;
                brakeInput = brakeAxis;
            }
            else if (fVelocity <= GEARSPEEDMIN && brakeAxis > GEARSPEEDMIN)
            {
                carSelected.gearInput = -1;
                motorInput = brakeAxis;
                brakeInput = 0.0f;
            }
            else if ((motorAxis > GEARSPEEDMIN) && (brakeAxis <= 0.0f) ) 
            {
                carSelected.gearInput = 1;
                motorInput = motorAxis;
                brakeInput = 0.0f;
            }
            else if (motorAxis > GEARSPEEDMIN)
            {
                carSelected.gearInput = 1;
            }
            else if (brakeAxis > GEARSPEEDMIN)
            {
                carSelected.gearInput = -1;
            }
            
            else
            {
                carSelected.gearInput = 0;
            }
            brakeRelease = false;
        }

		carSelected.steerInput = wheelLerpValue;
        carSelected.motorInput = motorInput;
		carSelected.brakeInput = brakeInput;
        carSelected.handbrakeInput = handbrakeAxis;
    }
    
	void HardwareInputControl(bool reverseRequiresStop, bool brakeRelease)
	{
		CarControl mainControl = carTelemetry.Target;
        if (mainControl == null)
            return;

		float steerAxis = Input.GetAxis("Horizontal");
        steerAxis = Mathf.Clamp(steerAxis, -1.0f, 1.0f);
        if (expSteerTime == 0.0f)
        {
            expSteerTime = Time.deltaTime * 80.0f;
        }
            // Same easing as the touch path, but the fraction is not divided by 51 and Mathf.Lerp
            // clamps it to 1; seeded at 1.6 it already exceeds 1, so steering follows the axis at
            // once.
            expSteerTime = 1.0f - Mathf.Cos(expSteerTime * Mathf.PI * 0.5f);
            hardwareSteerLerpValue = Mathf.Lerp(hardwareSteerLerpValue, steerAxis, expSteerTime);

		// The single Vertical axis is split: positive values become throttle and negative ones
		// brake; e.g. −0.5 gives motor 0 and brake 0.5.
		float motorAxis = Input.GetAxis("Vertical");
        motorAxis = Mathf.Clamp(motorAxis, 0.0f, 1.0f);
		float brakeAxis = -1.0f * Input.GetAxis("Vertical");
        brakeAxis = Mathf.Clamp(brakeAxis, 0.0f, 1.0f);
        // The Jump axis drives the handbrake, and any non-zero value counts as the handbrake being
        // on for smart braking.
        float handbrakeAxis = Input.GetAxis("Jump");
        handbrakeAxis = Mathf.Clamp(handbrakeAxis, 0.0f, 1.0f);
        if (handbrakeAxis != 0)
        {
            isEBrakeOn = true;
        }
        else
        {
            isEBrakeOn = false;
        }

        //*************cat-speed abd gear check*****************
		//get the signed forward speed of the car
		float fVelocity = Vector3.Dot(mainControl.rigidbody.velocity, mainControl.transform.forward);
		//get the signed lateral speed of the car
		float lVelocity = Vector3.Dot(mainControl.rigidbody.velocity, mainControl.transform.right);
		float sqrVelocity = fVelocity*fVelocity;
		lVelocity *= lVelocity;
		
		//get car rotation speed in magnitude
		float magVelocity = mainControl.rigidbody.angularVelocity.magnitude;
		float motorInput = 0.0f;
		float brakeInput = 0.0f;
		
		// Same gear logic as the touch path, except that the direction-matching check runs while
		// brakes are released and the car is not at rest, not while they are engaged.
		if(reverseRequiresStop)
		{
			//neutral gear check, if the speed is near zero and no input is given
			if(sqrVelocity < GEARSPEEDMIN && motorAxis == 0.0f && brakeAxis == 0.0f)
			{
				brakeRelease = true;
				mainControl.gearInput = 0;
			}
			//behaviour on BRAKES-RELEASED
			if(brakeRelease)
			{
				//neutral gear behaviour
				if(sqrVelocity < GEARSPEEDMIN)
				{
					if(brakeAxis > 0.0f)
					{
						mainControl.gearInput=-1;	//put gear on reverse
					}
					if(motorAxis > 0.0f)
					{
						mainControl.gearInput=1;	// put gear on forward			
					}
				}
				else if(lVelocity < GEARSPEEDMIN && magVelocity < GEARSPEEDMIN)
				{
					//forward-reverse change
					if(fVelocity > 0 && mainControl.gearInput <= 0 )
					{
						if(motorAxis > 0.0f || brakeAxis > 0.0f)
						{
							mainControl.gearInput=1;
						}
					}
					//reverse-forward change
					if(fVelocity < 0 && mainControl.gearInput >= 0 )
					{
						if(motorAxis > 0.0f || brakeAxis > 0.0f)
						{
							mainControl.gearInput=-1;
						}
					}
				}
			}
			//input interpretation by gear
			if(mainControl.gearInput<0)
			{
				//while going reverse
				motorInput = brakeAxis;
				brakeInput = motorAxis;
			}
			else
			{
				//while going forward
				motorInput = motorAxis;
				brakeInput = brakeAxis;
			}
            //go forward by releasing other button
            if (brakeInput > 0.0f)
            {
                brakeRelease = false;
            }
		}
		else
		{//auto gear change
			//go forward
			if(fVelocity > GEARSPEEDMIN)
			{
				mainControl.gearInput=1;
				motorInput = motorAxis;
				brakeInput = brakeAxis;
			}
			else if(fVelocity <= GEARSPEEDMIN && brakeAxis > GEARSPEEDMIN)
			{
				mainControl.gearInput=-1;
				motorInput = brakeAxis;
				brakeInput = 0.0f;
			}
            else if ((motorAxis > GEARSPEEDMIN) && (brakeAxis <= 0.0f))
            {
                mainControl.gearInput = 1;
                motorInput = motorAxis;
                brakeInput = 0.0f;
            }
			else if(motorAxis > GEARSPEEDMIN)
			{
				mainControl.gearInput = 1;
			}
			else if(brakeAxis > GEARSPEEDMIN)
			{
				mainControl.gearInput = -1;
			}
			else
			{
				mainControl.gearInput = 0;
			}
			brakeRelease = false;
		}

        // Steering here comes from hardwareSteerLerpValue, so the hardware and touch paths keep
        // separate steering states.
        mainControl.steerInput = hardwareSteerLerpValue;
        mainControl.motorInput = motorInput;
        mainControl.brakeInput = brakeInput;
        mainControl.handbrakeInput = handbrakeAxis;
    }

    private void TiltSteering()
    {
        Vector3 tiltValue = new Vector3(Input.acceleration.x, 0f, 0f);
        
    }
}

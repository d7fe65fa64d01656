/*
 * Plays a scripted drift with the car for the main menu intro. When SceneManagerMain.position is
 * 0, the car drives at full throttle for 561 physics steps, then brakes, handbrakes and
 * counter-steers with reduced grip. LateUpdate then shows the menu buttons after one second and
 * stops the engine after two. For any other position the real car is hidden, carSubstitute is
 * shown, and the countdown never starts.
 */
using UnityEngine;

public class CarAutoControll : MonoBehaviour {

	public CarControl carControl;
	public Camera hudCamera;
	
	public GameObject carSubstitute;

	float steeringValue = 1.0f;
	
	CarSettings carSetting;
	CarSound carSound;

	int driftDuration = 561;
	
	int driftDurationCount;
	
	bool isStarted = false;
	
	bool runOnce = true;
	
	float lerpSteering;
	
	Vector3 originalPos;
	
	public static bool stopDrift = false;
	
	void Awake () {
		carSubstitute.SetActive(false);
	}
	
	// Use this for initialization
	void Start () {
		carSetting = carControl.gameObject.GetComponent<CarSettings>();	
		carSound = carControl.gameObject.GetComponent<CarSound>();	
	
		originalPos = carControl.transform.position;
		
		driftDurationCount =  driftDuration;
	
		// Driver aids are switched off so the car can slide.
		carSetting.espOffLevel = 0.0f;
		carSetting.tc = false;
		carSetting.esp = false;
		
		if(SceneManagerMain.position == 0) {
			StartDrifto();
		} else {
			carControl.gameObject.SetActive(false);
			carSubstitute.SetActive(true);
		}
	}
	
	void OnEnable () {
		
	}
	
	void FixedUpdate () {
		
		if(!isStarted)
			return;	
		
		if(driftDurationCount > 0)
			driftDurationCount--;
		
	}
	
	public void StartDrifto(){
		isStarted = true;
	}
	
	public void ShowMenuButtons() {		
		if(hudCamera != null){
			hudCamera.BroadcastMessage("MainUIMoveOnScreen");			
		}		
	}

	void LateUpdate () {
		
		if(driftDurationCount <= 0 && runOnce) {
		
			if(SceneManagerMain.position == 0)
				Invoke("ShowMenuButtons", 1.0f);
			
			// Invoke calls methods by name, so renaming ShowMenuButtons or StopEngine breaks these
			// delayed calls.
			Invoke ("StopEngine", 2.0f);
			
			runOnce = false;
		}
	}
	// Update is called once per frame
	void Update () {
		
		if(!isStarted)
			return;	
		
		if(driftDurationCount <= 0 || stopDrift) {
			
			steeringValue = -0.8f;
			carControl.frontSidewaysGrip = 0.3f;
			carControl.rearSidewaysGrip = 0.2f;
			carControl.gearInput = 0;
			carControl.motorInput = 0.0f;
			carControl.brakeInput = 1.0f;
			carControl.handbrakeInput =  1.0f;

			// The lerp factor is four times that of the accelerating phase; at 60 frames per
			// second it closes about 6.7% of the steering gap per frame.
			lerpSteering = Mathf.Lerp(lerpSteering, steeringValue, Time.deltaTime * 4.0f);
			// Forcing the count to 0 lets stopDrift start the same end sequence in LateUpdate.
			driftDurationCount = 0;
		} else {
			steeringValue = 1.0f;			
			carControl.gearInput = 1;
			carControl.motorInput = 1.0f;
			carControl.brakeInput = 0.0f;
			carControl.handbrakeInput =  0.0f;
			
			lerpSteering = Mathf.Lerp(lerpSteering, steeringValue, Time.deltaTime );	
		}
			
		carControl.steerInput = lerpSteering;
		
	}
	
	public void StopEngine(){
		isStarted = false;
		carSound.StopSounds(true);
	}
}

/*
 * Builds the selected car in the scene and provides the tuning controls that the setup screens
 * call. InstantiateCar destroys any previous car, spawns the prefab picked by GetCarObject, and
 * caches its wheel colliders, camber angles and components. It then either saves the prefab's
 * defaults or applies the stored settings string, and in city levels places the car at a tunnel
 * exit or a saved reset point. The Sus* methods act on the front or rear axle according to
 * ButtonSusFrontRear.isFrontSelected, change both wheels of that axle together, and return a
 * display value. SaveCarSettings and SetCarSettings share one nine-field order, which must stay
 * matched.
 */
using UnityEngine;
using System;
using System.Globalization;

public class CarSetupInit : MonoBehaviour {
	
	/// <summary>
	/// Prefab arrays indexed by GetCarObject. Each car-name string maps to a fixed slot, so
	/// reordering an array changes which car is spawned for a name.
	/// </summary>
	public GameObject[] FWDcars;
	public GameObject[] RWDcars;
	public GameObject[] AWDcars;
	public GameObject[] BONUScars;
	public GameObject[] OFFROADcars;

	public GameObject circleFloor;
	public CarControl carControl;
	public CarSound carSound;
	
	/// <summary>
	/// In garage mode the car is parented here, its sounds are silenced and its X/Z position is
	/// frozen. Otherwise Start hands it to CarMain after a delay.
	/// </summary>
	public bool isGarageMode = true;
	public bool instantiateOnStart = true;
	
	public WheelCollider WheelFL;
	public WheelCollider WheelFR;
	public WheelCollider WheelRL;
	public WheelCollider WheelRR;
	
	/// <summary>
	/// Static, so UI on other objects can read it. InstantiateCar sets it to the car description
	/// plus traction axle. It also sets powerScrollValue to maxSpeed/400 and weightScrollValue to
	/// mass/2000, so a mass of 1500 gives 0.75.
	/// </summary>
	public static string CarScreenName = "Car Name";
	public static float powerScrollValue = 0.1f;
	public static float weightScrollValue = 0.1f;
	/// <summary>
	/// Gear slider position, kept within 0.1 to 0.9 by ScrollGearRatio. It is reset to 0.5 on every
	/// instantiate and stored as the ninth settings field.
	/// </summary>
	public float scrollGearRatioValue = 0.5f;
	/// <summary>
	/// Target yaw in degrees for this holder; ScreenRotateCar changes it by dragging and eases the
	/// transform toward it.
	/// </summary>
	public float holderRotation = 125f;
	
	public string selectedCar;
	private GameObject car;
	
	/// <summary>
	/// Signed camber in degrees as applied to the right wheel; the left wheel gets the negated
	/// value. One-degree steps from the camber methods stop at -45 and 45, and the display shows
	/// the value negated.
	/// </summary>
	private float camberFrontAngle;
	private float camberRearAngle;
	
	private CarMain carMain;
	private CarSettings carSetting;
	private CarDamage carDamage;
	
	private Transform mainCam;
	private GameObject topHUD;
	
	public Transform City1TunnelSpawnPoint;
	public Transform City2TunnelSpawnPoint1;
	public Transform City2TunnelSpawnPoint2;
	public Transform City2TunnelSpawnPoint3;


	
	
	// Use this for initialization
	void Awake () {
		
		
		// Runs in Awake, ahead of the InstantiateCar call in Start, which reads
		// CarSetupData.selectedCar.
		CarSetupData.getLastSelectedCar();
		mainCam = GameObject.Find("Main Camera").GetComponent<Transform>();
		topHUD = GameObject.Find("topHUD");
		
		
	}
	
	// Use this for initialization
	void Start () {
		// Outside garage mode the turntable floor is hidden and the handover runs in two timed
		// steps: SetMainCar after 1 s, then SetCarCamera 0.5 s later. This makes the HUD camera
		// update follow CarMain taking the new CarControl.
		if(instantiateOnStart)
		{
			InstantiateCar();
			if(!isGarageMode)
			{
				carMain = GameObject.Find("MAIN").GetComponent<CarMain>();
				circleFloor.SetActive(false);
				Invoke("SetMainCar", 1);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	private void SetMainCar(){
		carMain.SelectCar(carControl);
		
		Invoke("SetCarCamera", 0.5f);
		
	}
	private void SetCarCamera(){
		// BroadcastMessage calls UpdateCamera on every component under topHUD that defines it.
		topHUD.BroadcastMessage("UpdateCamera");
	}
	
	public void DestroyCar()
	{
		if(car != null)
			Destroy(car);
	}
	
	/// <summary>
	/// Must run before any Sus*, SetGearRatio, save or load call, because those use the wheels and
	/// components cached here. With loadDefaults true the prefab's tuning is written to storage;
	/// with false the saved string is reapplied.
	/// </summary>
	public void InstantiateCar(bool loadDefaults = false)
	{
		selectedCar = CarSetupData.selectedCar;	
		// The previous instance is destroyed first so that only one car exists under this holder.
		DestroyCar();
	
		car = Instantiate(GetCarObject(selectedCar), this.transform.position, Quaternion.identity ) as GameObject;  
		carSound = car.GetComponent<CarSound>();
		
		if(car!=null && isGarageMode){
			
			car.transform.parent = this.transform;
			car.transform.rotation = this.transform.rotation;
			
			carSound.setAllSoundsOff = true;
			
			// Freezing X and Z keeps the car in place on the turntable while it can still settle
			// vertically on its suspension.
			car.rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;
		} else{
			car.transform.rotation = this.transform.rotation;
		}
		
		car.name = selectedCar;
		
		carControl = car.GetComponent<CarControl>();
		
		// Taken from CarControl's wheel references; every suspension and camber method afterwards
		// works on these colliders.
		WheelFL = carControl.WheelFL.gameObject.GetComponent<WheelCollider>();
		WheelFR = carControl.WheelFR.gameObject.GetComponent<WheelCollider>();
		WheelRL = carControl.WheelRL.gameObject.GetComponent<WheelCollider>();
		WheelRR = carControl.WheelRR.gameObject.GetComponent<WheelCollider>();
		
		// Read from the right wheels: the left wheels are mirrored with the opposite sign, so
		// these hold the signed camber once angles above 270 are turned back to negatives.
		camberFrontAngle = WheelFR.transform.localRotation.eulerAngles.z;
		camberRearAngle = WheelRR.transform.localRotation.eulerAngles.z;
		if(camberFrontAngle > 270) camberFrontAngle -= 360;
		if(camberRearAngle > 270) camberRearAngle -= 360;
		
		// The gear slider returns to its middle before saved settings are applied; SetCarSettings
		// then replaces it with the ninth field.
		scrollGearRatioValue = 0.5f;
		
		carSetting = car.GetComponent<CarSettings>();	
		CarScreenName= carSetting.description + "  (" + carSetting.getTractionAxleStr() + ")";
		powerScrollValue = carControl.maxSpeed / 400;
		weightScrollValue = car.rigidbody.mass / 2000;
		
		carDamage = car.GetComponent<CarDamage>();
		
		if(loadDefaults)
		{
			// With defaults, the car is squared to its holder and the prefab's own values become
			// the stored settings.
			car.transform.localRotation = Quaternion.Euler(0, 0, 0);
			SaveCarSettings();
		} else {
			String settings = CarSetupData.getCarSettings(selectedCar);
			
			// NONE marks a car with no stored settings, and in that case the prefab's values are
			// kept as they are.
			if(!settings.Equals("NONE")){
				SetCarSettings(settings);
			}
		}
		
		// Tells the HUD to refresh its controls (for example ScrollGearRatio.DelaySetValue) from
		// the values just set. The setup HUD is preferred and the main HUD is the fallback.
		GameObject hud_car_obj = GameObject.Find("A_HUDCarSetup");
		if(hud_car_obj == null)
		{
			hud_car_obj = GameObject.Find("A_HUDmain");
		}
			
		if(hud_car_obj != null){
			hud_car_obj.BroadcastMessage("DelaySetValue");
		}
		
		// In city levels the car spawns at the tunnel exit when arriving by tunnel, otherwise at
		// the saved reset point. carTunnelPos reads selectedTrack to find the previous level, so
		// it must run before selectedTrack is overwritten below. Clearing isTunneling makes the
		// next load use the reset point.
		if(Application.loadedLevelName.Contains("MainCity"))
		{
			if(CarSetupData.isTunneling)
			{
				carTunnelPos();
			}else{	
				carInitialPos();
			}
			 
			Debug.Log(CarSetupData.getLastCity() + " " + Application.loadedLevelName);
			CarSetupData.saveLastCity(Application.loadedLevelName);
			CarSetupData.selectedTrack = Application.loadedLevelName;
			CarSetupData.isTunneling = false;
		}
		
		
	}
	
	/// <summary>
	/// Maps a car-name string to a prefab slot by exact, case-sensitive comparison; a name not in
	/// the list returns null.
	/// </summary>
	public GameObject GetCarObject(String selectedCar)
	{
		GameObject carOBJ = null;
		if(selectedCar.Equals("Car_Peugeot_207"))
		{
			carOBJ = FWDcars[0];
		}else if(selectedCar.Equals("Car_FordFiestaRS"))
		{
			carOBJ = FWDcars[1];	
		}else if(selectedCar.Equals("Car_Camaro"))
		{
			carOBJ = RWDcars[0];
		}else if(selectedCar.Equals("Car_Porsche911_RWD"))
		{
			carOBJ = RWDcars[1];	
		}else if(selectedCar.Equals("Car_FerrariCalifornia"))
		{
			carOBJ = RWDcars[2];	
		}else if(selectedCar.Equals("Car_AMG_SLS"))
		{
			carOBJ = RWDcars[3];	
		}else if(selectedCar.Equals("Car_AstonRapide"))
		{
			carOBJ = RWDcars[4];	
		}else if(selectedCar.Equals("Car_Mercedes_CLK"))
		{
			carOBJ = RWDcars[5];	
		}else if(selectedCar.Equals("Car_F1_HRT"))
		{
			carOBJ = RWDcars[6];	
		}else if(selectedCar.Equals("Car_F1_REDDULL"))
		{
			carOBJ = RWDcars[7];	
		}else if(selectedCar.Equals("Car_Porsche911_WHITE"))
		{
			carOBJ = RWDcars[8];	
		}else if(selectedCar.Equals("Car_MitsubishiEvo"))
		{
			carOBJ = AWDcars[0];
		}else if(selectedCar.Equals("Car_SubaruWRX"))
		{
			carOBJ = AWDcars[1];	
		}else if(selectedCar.Equals("Car_Porsche911_AWD"))
		{
			carOBJ = AWDcars[2];	
		}else if(selectedCar.Equals("Car_Aventador"))
		{
			carOBJ = AWDcars[3];	
		}else if(selectedCar.Equals("Car_xAgera"))
		{
			carOBJ = BONUScars[0];
		}else if(selectedCar.Equals("Car_xGTR"))
		{
			carOBJ = BONUScars[1];	
		}else if(selectedCar.Equals("Car_xPorsche964"))
		{
			carOBJ = BONUScars[2];	
		}else if(selectedCar.Equals("Car_xGT40"))
		{
			carOBJ = BONUScars[3];
		}else if(selectedCar.Equals("Car_xEtype"))
		{
			carOBJ = BONUScars[4];
		}else if(selectedCar.Equals("Car_yBajaBeetle"))
		{
			carOBJ = OFFROADcars[0];
		}else if(selectedCar.Equals("Car_yHummer1"))
		{
			carOBJ = OFFROADcars[1];	
		}else if(selectedCar.Equals("Car_yMaximusTruck"))
		{
			carOBJ = OFFROADcars[2];	
		}else if(selectedCar.Equals("Car_yVantage77"))
		{
			carOBJ = OFFROADcars[3];	
		}
	
		return carOBJ;
	}
	
	
	/// <summary>
	/// Shows the collider distance times 100 (metres to centimetres), so 0.15 shows as 15.
	/// </summary>
	public float SusHeightValue(){
		
		
			
		if(ButtonSusFrontRear.isFrontSelected)
			return WheelFL.suspensionDistance * 100;
		else
			return WheelRL.suspensionDistance * 100;
	}
	
	/// <summary>
	/// Raises both wheels of the selected axle by 0.01 (1 on the display) while the display value
	/// is below 30. It returns the new display value, or the unchanged one at the cap. The check
	/// comes before the step, so 29.5 goes to 30.5.
	/// </summary>
	public float SusHeightIncrease(){
		
		float increment = 0.01f;
		
		if(ButtonSusFrontRear.isFrontSelected){
			
			float _suspensionDistance = WheelFL.suspensionDistance * 100;
			
			if(_suspensionDistance >= 30)
			{
				return _suspensionDistance;
			}else{
				WheelFL.suspensionDistance 		= WheelFL.suspensionDistance + increment;
				WheelFR.suspensionDistance 		= WheelFR.suspensionDistance + increment;
				
				return	WheelFL.suspensionDistance * 100;
			}
		}
		else{
			
			float _suspensionDistance = WheelRL.suspensionDistance * 100;
			
			if(_suspensionDistance >= 30)
			{
				return _suspensionDistance;
			}else{
				WheelRL.suspensionDistance 		= WheelRL.suspensionDistance + increment;
				WheelRR.suspensionDistance 		= WheelRR.suspensionDistance + increment;
			
				return	WheelRL.suspensionDistance * 100;
			}
		
		}
	}
	
	/// <summary>
	/// Lowers both wheels by 0.01 while the rounded display value is above 1. For example, 1.4
	/// rounds to 1 and stops, while 1.6 rounds to 2 and steps to 0.6.
	/// </summary>
	public float SusHeightDecrease(){
		float decrement = 0.01f;
		if(ButtonSusFrontRear.isFrontSelected){
			
			float _suspensionDistance = WheelFL.suspensionDistance * 100;
			
			if(Mathf.RoundToInt(_suspensionDistance) <= 1)
			{
				return _suspensionDistance;
			}else{
				WheelFL.suspensionDistance 		= WheelFL.suspensionDistance - decrement;
				WheelFR.suspensionDistance 		= WheelFR.suspensionDistance - decrement;
				
				return	WheelFL.suspensionDistance * 100;
			}
		}
		else{
			
			float _suspensionDistance = WheelRL.suspensionDistance * 100;
			
			if(Mathf.RoundToInt(_suspensionDistance) <= 1)
			{
				return _suspensionDistance;
			}else{
				WheelRL.suspensionDistance 		= WheelRL.suspensionDistance - decrement;
				WheelRR.suspensionDistance 		= WheelRR.suspensionDistance - decrement;
			
				return	WheelRL.suspensionDistance * 100;
			}
			
		
		}
		
	}
	
	//----------SPRING--------------
	public float SusSpringValue(){
		// Spring strength is shown in thousands, so 35000 displays as 35.
		if(ButtonSusFrontRear.isFrontSelected)
			return WheelFL.suspensionSpring.spring / 1000;
		else
			return WheelRL.suspensionSpring.spring / 1000;
	}
	
	/// <summary>
	/// Adds 1000 to the axle's spring while the display is below 85, keeping the current damper,
	/// and applies the result through SetSuspenssionSpring.
	/// </summary>
	public float SusSpringIncrease(){
		
		float increment = 1000;
		// A fresh JointSpring is filled and assigned whole because suspensionSpring is a struct
		// property; changing a field on the returned copy would not reach the collider.
		JointSpring suspensionSpring = new JointSpring();
		
		if(ButtonSusFrontRear.isFrontSelected){
			
			float _suspensionSpring = WheelFL.suspensionSpring.spring / 1000;
			
			if(_suspensionSpring >= 85)
			{
				return _suspensionSpring;
			}else{
				suspensionSpring.spring   			= WheelFL.suspensionSpring.spring + increment;
				suspensionSpring.damper   			= WheelFL.suspensionSpring.damper;
			}
		}
		else{
			
			float _suspensionSpring = WheelRL.suspensionSpring.spring / 1000;
			
			if(_suspensionSpring >= 85)
			{
				return _suspensionSpring;
			}else{
					suspensionSpring.spring   			= WheelRL.suspensionSpring.spring + increment;
					suspensionSpring.damper   			= WheelRL.suspensionSpring.damper;
			}
			
		}
		
		suspensionSpring.targetPosition = 0;
		
		return SetSuspenssionSpring(suspensionSpring) / 1000;
	}
	
	/// <summary>
	/// Steps the spring down by 1000 while the display is above 7, keeping the damper.
	/// </summary>
	public float SusSpringDecrease(){
		float decrement = 1000;
		JointSpring suspensionSpring = new JointSpring();
		
		if(ButtonSusFrontRear.isFrontSelected){
			
			float _suspensionSpring = WheelFL.suspensionSpring.spring / 1000;
			
			if(_suspensionSpring <= 7)
			{
				return _suspensionSpring;
			}else{
					suspensionSpring.spring   			= WheelFL.suspensionSpring.spring - decrement;
					suspensionSpring.damper   			= WheelFL.suspensionSpring.damper;
			}
			
		
		}
		else{
			
			float _suspensionSpring = WheelRL.suspensionSpring.spring / 1000;
			
			if(_suspensionSpring <= 7)
			{
				return _suspensionSpring;
			}else{
					suspensionSpring.spring   			= WheelRL.suspensionSpring.spring - decrement;
					suspensionSpring.damper   			= WheelRL.suspensionSpring.damper;
			}
		}
		
		suspensionSpring.targetPosition = 0;
		
		return SetSuspenssionSpring(suspensionSpring) / 1000;
	}
	
	/// <summary>
	/// Assigns the spring to both wheels of the selected axle and, when grounded, pushes up at each
	/// wheel with mass times 50; for example, 1500 kg gives 75000 N. It returns the raw spring
	/// value, and callers divide it by 1000.
	/// </summary>
	private float SetSuspenssionSpring(JointSpring suspensionSpring){
		
		Vector3 additionalVerticalForce =  Vector3.up * car.rigidbody.mass * 50;
		
		if(ButtonSusFrontRear.isFrontSelected){
			WheelFL.suspensionSpring = suspensionSpring;
			WheelFR.suspensionSpring = suspensionSpring;
			
			if(WheelFR.isGrounded == true){
				car.rigidbody.AddForceAtPosition(additionalVerticalForce, WheelFL.transform.position);
				car.rigidbody.AddForceAtPosition(additionalVerticalForce, WheelFR.transform.position);
			}
			
			return WheelFL.suspensionSpring.spring;
		}
		
		WheelRL.suspensionSpring = suspensionSpring;
		WheelRR.suspensionSpring = suspensionSpring;
		
		if(WheelRL.isGrounded == true){
				car.rigidbody.AddForceAtPosition(additionalVerticalForce, WheelRL.transform.position);
				car.rigidbody.AddForceAtPosition(additionalVerticalForce, WheelRR.transform.position);
			}
		
		return WheelRL.suspensionSpring.spring;
	}
	
	
	//-----------DAMPING--------------
	public float SusDampingValue(){
		// The damper is shown divided by 10, so 500 displays as 50.
		if(ButtonSusFrontRear.isFrontSelected)
			return WheelFL.suspensionSpring.damper / 10;
		else
			return WheelRL.suspensionSpring.damper / 10;
	}
	
	/// <summary>
	/// Adds 50 to the damper (5 on the display) while the display is below 95, keeping the spring
	/// value.
	/// </summary>
	public float SusDampingIncrease(){
		
		float increment = 50;
		JointSpring suspensionSpring = new JointSpring();
		
		if(ButtonSusFrontRear.isFrontSelected){
			
			float _suspensionDamper = WheelFL.suspensionSpring.damper / 10;
			
			if(_suspensionDamper >= 95)
			{
				return _suspensionDamper;
			}else{
				suspensionSpring.spring   			= WheelFL.suspensionSpring.spring;
				suspensionSpring.damper   			= WheelFL.suspensionSpring.damper + increment;
			}
		
		}
		else{
			
			float _suspensionDamper = WheelRL.suspensionSpring.damper / 10;
			
			if(_suspensionDamper >= 95)
			{
				return _suspensionDamper;
			}else{
				suspensionSpring.spring   			= WheelRL.suspensionSpring.spring;
				suspensionSpring.damper   			= WheelRL.suspensionSpring.damper + increment;
			}
			
		}
		
		suspensionSpring.targetPosition = 0;
			
		return SetSuspenssionDamping(suspensionSpring) / 10;
	}
	
	/// <summary>
	/// Steps the damper down by 50 while the display is above 0, keeping the spring.
	/// </summary>
	public float SusDampingDecrease(){
		float decrement = 50;
		JointSpring suspensionSpring = new JointSpring();
		
		if(ButtonSusFrontRear.isFrontSelected){
			
			float _suspensionDamper = WheelFL.suspensionSpring.damper / 10;
			
			if(_suspensionDamper <= 0)
			{
				return _suspensionDamper;
			}else{
				suspensionSpring.spring   			= WheelFL.suspensionSpring.spring;
				suspensionSpring.damper   			= WheelFL.suspensionSpring.damper - decrement;
			}
		
		}
		else{
			
			float _suspensionDamper = WheelRL.suspensionSpring.damper / 10;
			
			if(_suspensionDamper <= 0)
			{
				return _suspensionDamper;
			}else{
				suspensionSpring.spring   			= WheelRL.suspensionSpring.spring;
				suspensionSpring.damper   			= WheelRL.suspensionSpring.damper - decrement;
			}
		
		}
		
		suspensionSpring.targetPosition = 0;
		
		return SetSuspenssionDamping(suspensionSpring) / 10;
	}
	
	/// <summary>
	/// Follows the same application path as SetSuspenssionSpring but returns the raw damper, which
	/// callers divide by 10.
	/// </summary>
	private float SetSuspenssionDamping(JointSpring suspensionSpring){
		Vector3 additionalVerticalForce =  Vector3.up * car.rigidbody.mass * 50;
	
		if(ButtonSusFrontRear.isFrontSelected){
			WheelFL.suspensionSpring = suspensionSpring;
			WheelFR.suspensionSpring = suspensionSpring;
		
			if(WheelFR.isGrounded == true){
				car.rigidbody.AddForceAtPosition(additionalVerticalForce, WheelFL.transform.position);
				car.rigidbody.AddForceAtPosition(additionalVerticalForce, WheelFR.transform.position);
			}
			
			return WheelFL.suspensionSpring.damper;
		}
		
		WheelRL.suspensionSpring = suspensionSpring;
		WheelRR.suspensionSpring = suspensionSpring;
		
		if(WheelRL.isGrounded == true){
				car.rigidbody.AddForceAtPosition(additionalVerticalForce, WheelRL.transform.position);
				car.rigidbody.AddForceAtPosition(additionalVerticalForce, WheelRR.transform.position);
			}
		
		return WheelRL.suspensionSpring.damper;
	}
	
	//----------CAMBER----------
	public float SusCamberValue(){
		
		// The display is the negated stored angle, so the Increase method, which subtracts from
		// the angle, raises the shown value.
		if(ButtonSusFrontRear.isFrontSelected){
			return -camberFrontAngle;	
		}
		
		else{
			return -camberRearAngle;
		}
	}
	
	/// <summary>
	/// Each step moves the stored angle by 1 degree and applies it mirrored; for example, angle -3
	/// sets left Z to 3 and right Z to -3 and shows 3. Assigning localRotation replaces each
	/// wheel's whole local rotation with a pure Z tilt.
	/// </summary>
	public float SusCamberIncrease(){
		float increment = 1;
		
		Debug.Log("camberFrontAngle " + camberFrontAngle);
		if(ButtonSusFrontRear.isFrontSelected){
			if(camberFrontAngle <= -45)
			{
				return -camberFrontAngle;
			}else{
				camberFrontAngle = camberFrontAngle - increment; 
			
				WheelFL.transform.localRotation = Quaternion.Euler(0, 0, -camberFrontAngle);
				WheelFR.transform.localRotation = Quaternion.Euler(0, 0, camberFrontAngle);
				
				return -camberFrontAngle;
			}
		}
		
		else{
			
			if(camberRearAngle <= -45)
			{
				return -camberRearAngle;
			}else{
				camberRearAngle = camberRearAngle - increment;
				
				WheelRL.transform.localRotation = Quaternion.Euler(0, 0, -camberRearAngle);
				WheelRR.transform.localRotation = Quaternion.Euler(0, 0, camberRearAngle);
			
				
				return -camberRearAngle;
			}
			
		}
	}
	
	public float SusCamberDecrease(){
		float decrement = 1;
		if(ButtonSusFrontRear.isFrontSelected){
			
			if(camberFrontAngle >= 45)
			{
				return -camberFrontAngle;
			}else{
				// Adding moves the stored angle toward 45, so the shown value falls by 1.
				camberFrontAngle = camberFrontAngle + decrement;
				
				WheelFL.transform.localRotation = Quaternion.Euler(0, 0, -camberFrontAngle);
				WheelFR.transform.localRotation = Quaternion.Euler(0, 0, camberFrontAngle);
			
				return -camberFrontAngle;
			}
		}
		
		else{
			if(camberRearAngle >= 45)
			{
				return -camberRearAngle;
			}else{
				camberRearAngle = camberRearAngle + decrement;
				
				WheelRL.transform.localRotation = Quaternion.Euler(0, 0, -camberRearAngle);
				WheelRR.transform.localRotation = Quaternion.Euler(0, 0, camberRearAngle);
				
				return -camberRearAngle;
			}
		}
	}
	
	/// <summary>
	/// Shifts performance around the slider centre using the relative value scrollValue*10 - 5, so
	/// 0.5 gives 0, 0.9 gives +4 and 0.1 gives -4. With a peak above 20 and value 0.9,
	/// motorPerformancePeak rises by 4/1.3 ≈ 3.08, airDrag by 4/1.8 ≈ 2.22, and accelerationDelay
	/// is multiplied by 1 - 4/5 = 0.2. All changes add to CarControl's current values.
	/// </summary>
	public void SetGearRatio(float scrollValue)
	{	
		float scroll = scrollValue * 10;
		float scrollRelativeValue = scroll - 5;
		
		if(carControl.motorPerformancePeak > 20)
		{
			carControl.motorPerformancePeak = carControl.motorPerformancePeak + (scrollRelativeValue/1.3f);
			carControl.airDrag = carControl.airDrag + (scrollRelativeValue/1.8f);
		}else{
			carControl.motorPerformancePeak = carControl.motorPerformancePeak + (scrollRelativeValue/1.5f);
			
			// For engines with a peak of 20 or less, drag below 8 takes the /1.8 step, while drag
			// of 8 or more takes the full relative value.
			if(carControl.airDrag < 8)
			{
				carControl.airDrag = carControl.airDrag + (scrollRelativeValue/1.8f);
			}else{
				carControl.airDrag = carControl.airDrag + scrollRelativeValue;
			}
		}
		
		carControl.accelerationDelay = carControl.accelerationDelay - ((scrollRelativeValue/5) * (carControl.accelerationDelay));
		// The sound ratio grows by the raw slider value times 3, not the centred one, so 0.5 adds
		// 1.5.
		carSound.transmissionRatio = carSound.transmissionRatio + (scrollValue * 3);  
		
		
		Debug.Log("carControl.motorPerformancePeak " + carControl.motorPerformancePeak);
	}
	
	
	
	/// <summary>
	/// Writes nine fields in order: front distance, spring, damper and camber, then the same four
	/// for the rear, then the gear slider value. Only the right wheels are read because
	/// SetCarSettings copies each field to both wheels of an axle. Invariant culture keeps the
	/// decimal separator a period, so the commas stay field separators.
	/// </summary>
	public void SaveCarSettings()
	{
		
		String _carSettings = String.Empty;
		
		_carSettings += WheelFR.suspensionDistance.ToString(CultureInfo.InvariantCulture);
		_carSettings += "," + WheelFR.suspensionSpring.spring.ToString(CultureInfo.InvariantCulture);
		_carSettings += "," + WheelFR.suspensionSpring.damper.ToString(CultureInfo.InvariantCulture);
		
		float camberF = WheelFR.transform.localRotation.eulerAngles.z;
		
		if(camberF > 270)
		{
			// Turns a Euler angle above 270 back into a negative one; for example, 357 becomes
			// (360 - 357) * -1 = -3.
			camberF = (360 - camberF) * -1;
		}
		
		_carSettings += "," + camberF.ToString(CultureInfo.InvariantCulture);
			
		_carSettings += "," + WheelRR.suspensionDistance.ToString(CultureInfo.InvariantCulture);
		_carSettings += "," + WheelRR.suspensionSpring.spring.ToString(CultureInfo.InvariantCulture);
		_carSettings += "," + WheelRR.suspensionSpring.damper.ToString(CultureInfo.InvariantCulture);
		
		float camberR = WheelRR.transform.localRotation.eulerAngles.z;
		
		if(camberR > 270)
		{
			camberR = (360 - camberR) * -1;
		}
		
		_carSettings += "," + camberR.ToString(CultureInfo.InvariantCulture);
		_carSettings += "," + scrollGearRatioValue.ToString(CultureInfo.InvariantCulture);
		
		
		CarSetupData.saveCarSettings(selectedCar, _carSettings);
		
	}
	
	/// <summary>
	/// Parses the string written by SaveCarSettings in the same field order and needs all nine
	/// fields. The gear value goes through SetGearRatio, which adds to CarControl's current values.
	/// </summary>
	public void SetCarSettings(String settings)
	{
		
		String[] carSettings =  settings.Split(',');
		
		WheelFL.suspensionDistance = float.Parse(carSettings[0], CultureInfo.InvariantCulture);
		WheelFR.suspensionDistance = float.Parse(carSettings[0], CultureInfo.InvariantCulture);
		
		JointSpring _suspensionSpring = new JointSpring();
		
		_suspensionSpring.spring = float.Parse(carSettings[1], CultureInfo.InvariantCulture);
		_suspensionSpring.damper = float.Parse(carSettings[2], CultureInfo.InvariantCulture);
		_suspensionSpring.targetPosition = 0;
		
		WheelFL.suspensionSpring = _suspensionSpring;
		WheelFR.suspensionSpring = _suspensionSpring;
		
		camberFrontAngle = float.Parse(carSettings[3], CultureInfo.InvariantCulture);
		
		// Applies the same mirroring as the camber steps: the left wheel gets the negated angle
		// and the right wheel the stored one.
		WheelFL.transform.localRotation = Quaternion.Euler(0, 0, -camberFrontAngle);
		WheelFR.transform.localRotation = Quaternion.Euler(0, 0, camberFrontAngle);
		
		WheelRL.suspensionDistance = float.Parse(carSettings[4], CultureInfo.InvariantCulture);
		WheelRR.suspensionDistance = float.Parse(carSettings[4], CultureInfo.InvariantCulture);
		
		JointSpring _suspensionSpring2 = new JointSpring();
		
		_suspensionSpring2.spring = float.Parse(carSettings[5], CultureInfo.InvariantCulture);
		_suspensionSpring2.damper = float.Parse(carSettings[6], CultureInfo.InvariantCulture);
		_suspensionSpring2.targetPosition = 0;
		
		WheelRL.suspensionSpring = _suspensionSpring2;
		WheelRR.suspensionSpring = _suspensionSpring2;
		
		camberRearAngle = float.Parse(carSettings[7], CultureInfo.InvariantCulture);
		
		WheelRL.transform.localRotation = Quaternion.Euler(0, 0, -camberRearAngle);
		WheelRR.transform.localRotation = Quaternion.Euler(0, 0, camberRearAngle);
		
		scrollGearRatioValue = float.Parse(carSettings[8], CultureInfo.InvariantCulture);
		SetGearRatio(scrollGearRatioValue);
	}
	
	public void SaveSelectedCar(){
		CarSetupData.saveLastSelectedCar();
	}
	
	
	
	public void carSoundsOff(){
		carSound.setAllSoundsOff = true;
		carSound.StopSounds(true);
	}
	public void carSoundsOn(){
		carSound.setAllSoundsOff = false;
	}
	
	/// <summary>
	/// Moves the car 1 unit above ResetPointManager's reset transform, keeps only that point's yaw,
	/// sets isReset, turns sound back on and calls the damage bounce.
	/// </summary>
	public void resetCar(){
		
		Vector3 rotation = new Vector3( 0 , ResetPointManager.carRotation.eulerAngles.y , 0 );
		car.transform.localRotation = Quaternion.Euler(rotation);
		
		Transform resetTransform = ResetPointManager.resetTransform;
		ResetPointManager.isReset = true;
		
		car.transform.position =  new Vector3(resetTransform.transform.position.x, resetTransform.transform.position.y + 1, resetTransform.transform.position.z) ;
		
		// Zeroing the velocities and drag stops the car from carrying its old motion to the new
		// place.
		car.rigidbody.angularVelocity = Vector3.zero;
		car.rigidbody.velocity = Vector3.zero;
		car.rigidbody.angularDrag = 0;
		car.rigidbody.drag = 0;
		
		carSound.setAllSoundsOff = false;
		
		carDamage.DoBounce();
	}
	
	/// <summary>
	/// Places the car 0.1 above the saved reset point with the saved yaw, then clears motion and
	/// drag as resetCar does.
	/// </summary>
	public void carInitialPos(){
		
		
		
		Vector3 resetPosition = CarSetupData.getLastResetPoint();
		
		car.transform.position = new Vector3(resetPosition.x, resetPosition.y + 0.1f, resetPosition.z);
		Vector3 rotation = new Vector3( 0 , CarSetupData.getLastResetRotation() , 0 );
		car.transform.localRotation = Quaternion.Euler(rotation);
		
		car.rigidbody.angularVelocity = Vector3.zero;
		car.rigidbody.velocity = Vector3.zero;
		car.rigidbody.angularDrag = 0;
		car.rigidbody.drag = 0;
		
		carSound.setAllSoundsOff = false;
	}
	
	/// <summary>
	/// Chooses the spawn from the current level and the previous track: arriving in MainCity from
	/// MainCity_2 uses City1TunnelSpawnPoint, and the reverse uses City2TunnelSpawnPoint1.
	/// </summary>
	public void carTunnelPos(){
		
		String lastTrack = CarSetupData.selectedTrack;
		
		
		
		Transform tSpawn = null;
		
		if(Application.loadedLevelName.Equals("MainCity") && lastTrack.Equals("MainCity_2")){
			tSpawn = City1TunnelSpawnPoint;
		}else if(Application.loadedLevelName.Equals("MainCity_2") && lastTrack.Equals("MainCity")){
			tSpawn = City2TunnelSpawnPoint1;
		}
		
			
		Vector3 rPosition = tSpawn.position;
		
		car.transform.position = new Vector3(rPosition.x, rPosition.y + 0.1f, rPosition.z);
		car.transform.localRotation = tSpawn.localRotation;
		
		car.rigidbody.angularVelocity = Vector3.zero;
		car.rigidbody.velocity = Vector3.zero;
		car.rigidbody.angularDrag = 0;
		car.rigidbody.drag = 0;
		
		carSound.setAllSoundsOff = false;
		
	}
	
	/// <summary>
	/// Picks the spawn from the current level alone, without checking the previous track, then
	/// positions the car the same way as carTunnelPos.
	/// </summary>
	public void carEditorPos(){
		
		Transform tSpawn = null;
		
		if(Application.loadedLevelName.Equals("MainCity")){
			tSpawn = City1TunnelSpawnPoint;
		}else if(Application.loadedLevelName.Equals("MainCity_2")){
			tSpawn = City2TunnelSpawnPoint1;
		}
		
			
		Vector3 rPosition = tSpawn.position;
		
		car.transform.position = new Vector3(rPosition.x, rPosition.y + 0.1f, rPosition.z);
		car.transform.localRotation = tSpawn.localRotation;
		
		car.rigidbody.angularVelocity = Vector3.zero;
		car.rigidbody.velocity = Vector3.zero;
		car.rigidbody.angularDrag = 0;
		car.rigidbody.drag = 0;
		
		carSound.setAllSoundsOff = false;

	}
}

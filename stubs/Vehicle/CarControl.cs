// Stand-in for the vehicle physics package's car controller (CarControl): the car's inputs and tuning; nothing is simulated, the host moves the car.
using UnityEngine;

public class CarControl : MonoBehaviour {

	public WheelCollider WheelFL;
	public WheelCollider WheelFR;
	public WheelCollider WheelRL;
	public WheelCollider WheelRR;

	public float maxSpeed = 200f;
	public float motorPerformancePeak = 5f;
	public float airDrag = 3f;
	public float accelerationDelay = 1f;
	public float frontSidewaysGrip = 1f;
	public float rearSidewaysGrip = 1f;

	public int gearInput;
	public float steerInput;
	public float motorInput;
	public float brakeInput;
	public float handbrakeInput;
	public float brakeForceFactor = 1f;

	// Set by the host as the physics would: wheels touching the ground, and the height of the last jump in metres.
	public bool isWheelsOnGround = true;
	public float jumpYDistance;

	public string getGear() {
		return gearInput > 0 ? gearInput.ToString() : gearInput < 0 ? "R" : "N";
	}
}

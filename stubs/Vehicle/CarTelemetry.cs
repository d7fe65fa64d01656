// Stand-in for the vehicle physics package's telemetry (CarTelemetry): the car it watches.
using UnityEngine;

public class CarTelemetry : MonoBehaviour {

	public CarControl Target;
}

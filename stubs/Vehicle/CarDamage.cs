// Stand-in for the vehicle physics package's body damage (CarDamage): no body is deformed here.
using UnityEngine;

public class CarDamage : MonoBehaviour {

	// Restores the dented body; the stand-in deforms nothing, so the car is already whole.
	public void DoBounce() {
	}
}

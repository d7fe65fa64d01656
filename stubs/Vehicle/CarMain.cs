// Stand-in for the vehicle physics package's main controller (CarMain): which car the player drives, handed to the telemetry and HUD.
using UnityEngine;

public class CarMain : MonoBehaviour {

	public CarSettings m_CarSettings;
	public CarSound m_CarSound;
	// The telemetry whose Target the screen controls drive; set by the scene.
	public CarTelemetry m_CarTelemetry;

	CarControl selectedCar;

	public void SelectCar(CarControl car) {
		selectedCar = car;
		m_CarSettings = car.GetComponent<CarSettings>();
		m_CarSound = car.GetComponent<CarSound>();
		if(m_CarTelemetry != null)
			m_CarTelemetry.Target = car;
	}

	public CarControl getSelectedCar() {
		return selectedCar;
	}

	// Selects the car step places further on among the cars of the scene, wrapping round.
	public void SwitchCar(int step) {
		Object[] cars = FindObjectsOfType(typeof(CarControl));
		if(cars.Length == 0)
			return;
		int index = System.Array.IndexOf(cars, selectedCar);
		if(index < 0)
			index = cars.Length - 1;
		index = ((index + step) % cars.Length + cars.Length) % cars.Length;
		SelectCar((CarControl)cars[index]);
	}
}

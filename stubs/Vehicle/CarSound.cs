// Stand-in for the vehicle physics package's engine sound (CarSound): engine revs and gear as the gauges read them.
using UnityEngine;

public class CarSound : MonoBehaviour {

	public bool setAllSoundsOff;
	public int currentGear;
	public float engineRPM;
	public float engineMaxRPM = 7000f;
	public float transmissionRatio = 1f;

	CarControl carControl;

	void Awake() {
		carControl = GetComponent<CarControl>();
	}

	void Update() {
		// The gearbox follows the gear the controls ask for: -1 reverse, 0 neutral, 1 forward.
		if(carControl != null)
			currentGear = carControl.gearInput;
	}

	public void StopSounds(bool stop) {
		if(!stop)
			return;
		foreach(AudioSource source in GetComponentsInChildren<AudioSource>())
			source.Stop();
	}
}

// Stand-in for the Control Freak touch controller (TouchController): holds the on-screen sticks and zones, by index.
using UnityEngine;

public class TouchController : MonoBehaviour {

	public TouchStick[] sticks = new TouchStick[0];
	public TouchZone[] touchZones = new TouchZone[0];

	// Starts with every zone up.
	public void InitController() {
		foreach(TouchZone zone in touchZones)
			zone.HostRelease();
	}

	public TouchStick GetStick(int index) {
		return sticks[index];
	}

	public TouchZone GetZone(int index) {
		return touchZones[index];
	}
}

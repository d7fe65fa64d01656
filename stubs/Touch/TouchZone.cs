// Stand-in for the Control Freak touch zone (TouchZone): an on-screen area the host presses, drags and releases.
using UnityEngine;

public class TouchZone {

	int finger = -1;
	bool justReleased;
	bool hidden;
	Vector2 dragDelta = Vector2.zero;

	public bool Pressed(int finger) {
		return this.finger == finger;
	}

	public bool UniPressed(bool includeMultiTouch, bool includeMouse) {
		return finger >= 0;
	}

	// True once after a release: the first reader takes it.
	public bool JustUniReleased() {
		bool released = justReleased;
		justReleased = false;
		return released;
	}

	// The drag since the last call.
	public Vector2 GetUniDragDelta(TouchCoordSys coordSys, bool raw) {
		Vector2 delta = dragDelta;
		dragDelta = Vector2.zero;
		return delta;
	}

	public void Hide() {
		hidden = true;
		HostRelease();
	}

	// Host side: a finger goes down on the zone; a hidden zone is not on screen and takes no touch.
	public void HostPress(int finger = 0) {
		if(!hidden)
			this.finger = finger;
	}

	public void HostRelease() {
		if(finger >= 0)
			justReleased = true;
		finger = -1;
	}

	public void HostDrag(Vector2 delta) {
		if(finger >= 0)
			dragDelta = dragDelta + delta;
	}
}

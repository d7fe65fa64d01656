// Stand-in for the 2D Toolkit scrollbar (tk2dUIScrollbar): a value from 0 to 1 that the host drags.
using UnityEngine;

public class tk2dUIScrollbar : MonoBehaviour {

	float value;
	public GameObject SendMessageTarget;

	// Kept within 0..1 as tk2d does.
	public float Value {
		get { return value; }
		set { this.value = Mathf.Clamp(value, 0f, 1f); }
	}

	// Host side: the thumb is dragged to value; the target gets OnScroll as after a real drag.
	public void Drag(float value) {
		Value = value;
		if(SendMessageTarget != null)
			SendMessageTarget.SendMessage("OnScroll");
	}
}

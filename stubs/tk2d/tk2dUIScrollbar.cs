// Stand-in for the 2D Toolkit scrollbar (tk2dUIScrollbar): a value from 0 to 1 that the host drags.
using UnityEngine;

public class tk2dUIScrollbar : MonoBehaviour {

	public float Value;
	public GameObject SendMessageTarget;

	// Host side: the thumb is dragged to value; the target gets OnScroll as after a real drag.
	public void Drag(float value) {
		Value = Mathf.Clamp(value, 0f, 1f);
		if(SendMessageTarget != null)
			SendMessageTarget.SendMessage("OnScroll");
	}
}

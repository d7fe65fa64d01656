// Stand-in for the 2D Toolkit scrollable list (tk2dUIScrollableArea): Value 0..1 slides the content along x.
using UnityEngine;

public class tk2dUIScrollableArea : MonoBehaviour {

	public GameObject contentContainer;
	public float ContentLength;
	public float VisibleAreaLength;

	float value;

	public float Value {
		get { return value; }
		set {
			this.value = Mathf.Clamp(value, 0f, 1f);
			if(contentContainer != null) {
				Vector3 pos = contentContainer.transform.localPosition;
				pos.x = -this.value * Mathf.Max(0f, ContentLength - VisibleAreaLength);
				contentContainer.transform.localPosition = pos;
			}
		}
	}
}

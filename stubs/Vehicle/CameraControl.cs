// Stand-in for the vehicle physics package's camera switcher (CameraControl): view 0 is the fixed camera (CamFixTo), view 1 the smooth follow (CamSmoothFollow).
using UnityEngine;

public class CameraControl : MonoBehaviour {

	public void SwitchTo(int view) {
		CamFixTo fixTo = GetComponent<CamFixTo>();
		CamSmoothFollow follow = GetComponent<CamSmoothFollow>();
		if(fixTo != null)
			fixTo.enabled = view == 0;
		if(follow != null)
			follow.enabled = view == 1;
	}
}

/*
 * Cycles the follow camera through three modes on each click and saves the choice through
 * CarSetupData. Mode 0 uses camera 1 with the stored distance and height and velocity following.
 * Mode 1 keeps that camera but pulls it closer, without velocity following. Mode 2 switches to
 * camera 0. UpdateCamera applies a saved mode directly instead of stepping to the next one.
 */
using UnityEngine;

public class ButtonCameras : MonoBehaviour {

	tk2dUIItem uiButtonItem;
	tk2dTextMesh buttontext;
	
	CameraControl mainCameraCtrl;
	CamSmoothFollow smoothFollowCam;
	
	/// <summary>
	/// Starts at 0, so the first click moves to mode 1.
	/// </summary>
	int togglevalue = 0;
	float storedDistance = 5.7f;
	float storedHeight = 2.0f;
	
	void Awake () {
		uiButtonItem = gameObject.GetComponent<tk2dUIItem>();
		buttontext = gameObject.GetComponentInChildren<tk2dTextMesh>();
		
		
		mainCameraCtrl = GameObject.Find ("Main Camera").GetComponent <CameraControl>();
		smoothFollowCam = GameObject.Find ("Main Camera").GetComponent <CamSmoothFollow>();
	}
	
	void Enabled () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnEnable () {
		uiButtonItem.OnDown += ButtonDown;
		uiButtonItem.OnClickUIItem += Clicked;
	}
	
	private void ButtonDown () {

	}
	
	private void Clicked (tk2dUIItem clickedUIItem) {
		
		
		// Each branch sets the following mode, giving the cycle 0 to 1 to 2 and back to 0.
		if(togglevalue == 2) {
			togglevalue = 0;
			CarSetupData.selectedFollowCam = togglevalue;
			
			mainCameraCtrl.SwitchTo(1);
			smoothFollowCam.distance = storedDistance;
			smoothFollowCam.height = storedHeight;
			smoothFollowCam.followVelocity = true;

		}else if (togglevalue == 0) {
			togglevalue = 1;
			CarSetupData.selectedFollowCam = togglevalue;
			
			// Mode 1 does not call SwitchTo, so it relies on camera 1 still being active from mode
			// 0.
			smoothFollowCam.distance = 4.5f;
			smoothFollowCam.height = 1.7f;
			smoothFollowCam.followVelocity = false;
		}else if(togglevalue == 1) {
			togglevalue = 2;
			CarSetupData.selectedFollowCam = togglevalue;
			mainCameraCtrl.SwitchTo(0);
				
		}
			
		CarSetupData.saveCarCamera(CarSetupData.selectedFollowCam);
	}
	
	void UpdateCamera() {
		
		togglevalue = CarSetupData.getCarCamera();
		
		if(togglevalue == 0) {
			mainCameraCtrl.SwitchTo(1);
			smoothFollowCam.distance = storedDistance;
			smoothFollowCam.height = storedHeight;
			smoothFollowCam.followVelocity = true;
		} else if (togglevalue == 1) {

			smoothFollowCam.distance = 4.5f;
			smoothFollowCam.height = 1.7f;
			smoothFollowCam.followVelocity = false;
		} else if (togglevalue == 2) {
			
			mainCameraCtrl.SwitchTo(0);
				
		}
	}
	
	void OnDisable () {
		uiButtonItem.OnDown -= ButtonDown;
		uiButtonItem.OnClickUIItem -= Clicked;
	}
}

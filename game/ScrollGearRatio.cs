/*
 * Links the gear-ratio scrollbar to CarSetupInit.scrollGearRatioValue and clamps it to 0.1 to 0.9.
 * DelaySetValue, broadcast by InstantiateCar, copies the stored value back onto the bar.
 */
using UnityEngine;

public class ScrollGearRatio : MonoBehaviour {

	public tk2dUIScrollbar scrollbar;
	
	private CarSetupInit setupInit;
	
	// Use this for initialization
	void Awake () {
		
		setupInit = GameObject.Find("CarSetupInit").GetComponent<CarSetupInit>();
		
	}
	
	public void DelaySetValue(){
		
		scrollbar.Value = setupInit.scrollGearRatioValue;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnScroll ()
    {
		// The clamp keeps the relative value in SetGearRatio between -4 and 4.
		if(scrollbar.Value < 0.1f)
		{
			scrollbar.Value = 0.1f;
		}
		
		if(scrollbar.Value > 0.9f)
		{
			scrollbar.Value = 0.9f;	
		}
		
		
		if(setupInit != null)
		{
			setupInit.scrollGearRatioValue = scrollbar.Value;
		}
        
    }
	
	public void SetValue(float value){
		
		scrollbar.Value = value;
		
	}
}

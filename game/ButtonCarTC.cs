/*
 * Shows and toggles the car's traction control. Update rewrites the label and toggle from the
 * car's tc setting every frame, and a click flips it, writing the same value to both tc and esp.
 */
using UnityEngine;

public class ButtonCarTC : MonoBehaviour {

	tk2dUIItem uiButtonItem;
	tk2dTextMesh buttontext;
	
	CarMain carMain;
	
	bool toggle = true;
	
	void Awake () {
		uiButtonItem = gameObject.GetComponent<tk2dUIItem>();
		buttontext = gameObject.GetComponentInChildren<tk2dTextMesh>();
		carMain = GameObject.Find ("MAIN").GetComponent<CarMain>();
	}
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Without car settings there is nothing to show or change; Clicked uses the same guard.
		if(carMain.m_CarSettings == null)
			return;
		
		if(carMain.m_CarSettings.tc) {
			toggle = true;
			buttontext.text = "TC ON";
			buttontext.color = Color.black;
		} else {
			toggle = false;
			buttontext.text = "TC OFF";
			buttontext.color = Color.red;
		}
		
	}
	
	void OnEnable () {
		uiButtonItem.OnDown += ButtonDown;
		uiButtonItem.OnClickUIItem += Clicked;
	}
	
	private void ButtonDown () {

	}
	
	private void Clicked (tk2dUIItem clickedUIItem) {
		if(carMain.m_CarSettings == null)
			return;
		
		if(toggle) {
			toggle = false;
			buttontext.text = "TC OFF";
			buttontext.color = Color.red;
		} else {
			toggle = true;
			buttontext.text = "TC ON";
			buttontext.color = Color.black;
		} 
		
		// ESP follows the traction control toggle, so this button always switches the two
		// together.
		carMain.m_CarSettings.tc = toggle;
		carMain.m_CarSettings.esp = toggle;
	}
	
	void OnDisable () {
		uiButtonItem.OnDown -= ButtonDown;
		uiButtonItem.OnClickUIItem -= Clicked;
	}
}

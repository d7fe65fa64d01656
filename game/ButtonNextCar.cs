/*
 * Switches to the next car through CarMain as soon as the button is pressed down, not when the
 * click is released.
 */
using UnityEngine;

public class ButtonNextCar : MonoBehaviour {

	tk2dUIItem uiButtonItem;
	
	CarMain carMain;
	
	void Awake () {
		uiButtonItem = gameObject.GetComponent<tk2dUIItem>();
		// CarMain is looked up on the object named MAIN, which must exist when this button wakes.
		carMain = GameObject.Find ("MAIN").GetComponent<CarMain>();
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnEnable () {
		uiButtonItem.OnDown += ButtonDown;
		uiButtonItem.OnClickUIItem += Clicked;
	}
	
	private void ButtonDown () {
		carMain.SwitchCar(1);
	}

	private void Clicked (tk2dUIItem clickedUIItem) {
		
	}
	
	void OnDisable () {
		uiButtonItem.OnDown -= ButtonDown;
		uiButtonItem.OnClickUIItem -= Clicked;
	}
}

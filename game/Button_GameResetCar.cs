/*
 * Resets the player's car through CarSetupInit when the button is clicked; pressing down alone
 * does nothing.
 */
using UnityEngine;

public class Button_GameResetCar : MonoBehaviour {

	tk2dUIItem uiButtonItem;
	tk2dTextMesh buttontext;
	
	CarSetupInit setupInit;
	
	void Awake () {
		uiButtonItem = gameObject.GetComponent<tk2dUIItem>();
		buttontext = gameObject.GetComponentInChildren<tk2dTextMesh>();
		// CarSetupInit is found by object name once in Awake, so it must already be in the scene;
		// renaming that object breaks the lookup.
		setupInit = GameObject.Find ("CarSetupInit").GetComponent<CarSetupInit>();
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
	
	void ButtonDown () {
		
	}
	
	void Clicked (tk2dUIItem clickedUIItem) {
		setupInit.resetCar();
	}
	
	void OnDisable () {
		uiButtonItem.OnDown -= ButtonDown;
		uiButtonItem.OnClickUIItem -= Clicked;
	}
}

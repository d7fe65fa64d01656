/*
 * One of two unit toggle buttons, button_kph and button_mph. They share one selectionGraphic,
 * which is reparented under the button for the chosen unit to mark the current choice.
 */
using System;
using UnityEngine;

public class ButtonKphMph : MonoBehaviour
{

	private tk2dUIItem uiButtonItem;
	private tk2dTextMesh buttontext;
	private FontManager fontManager;
	
	public Transform selectionGraphic;

	void Awake()
	{
		uiButtonItem = gameObject.GetComponent<tk2dUIItem>();
		buttontext = gameObject.GetComponentInChildren<tk2dTextMesh>(); 
		// Loads the stored unit into GameDataScript.selectedUnit. Unity runs every scene Awake
		// before any Start, so both buttons see the loaded value in Start.
		GameDataScript.selectedUnit = GameDataScript.getSelectedUnit();
	}

	// Use this for initialization
	void Start () {
	
		// Only the button matching the stored unit takes the graphic. For example, with mph stored
		// only button_mph moves it. Zero local position and unit scale center the graphic on its
		// new parent.
		Transform newParent = null;
		if(name.Equals("button_kph") && GameDataScript.selectedUnit.Equals("kph")){
			newParent = transform;
		} else if(name.Equals("button_mph") && GameDataScript.selectedUnit.Equals("mph")){
			newParent = transform;
		}
		
		if(newParent != null){
			selectionGraphic.transform.parent = newParent;
			selectionGraphic.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
			selectionGraphic.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		}
		
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnEnable()
	{
		uiButtonItem.OnDown += ButtonDown;
		uiButtonItem.OnClickUIItem += Clicked;
	}
	
	/// <summary>
	/// Acts on press-down. It stores the unit, then always moves the graphic under this button,
	/// even when the name matches neither branch.
	/// </summary>
	void ButtonDown()
	{
		if(name.Equals("button_kph")){
			GameDataScript.setSelectedUnit("kph");
		} else if(name.Equals("button_mph")){
			GameDataScript.setSelectedUnit("mph");
		} 
		
		selectionGraphic.transform.parent = transform;
		selectionGraphic.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		selectionGraphic.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
	}
	
	void Clicked(tk2dUIItem clickedUIItem)
	{
	
	}
	
	void OnDisable()
	{
		uiButtonItem.OnDown -= ButtonDown;
		uiButtonItem.OnClickUIItem -= Clicked;
	}

	
}

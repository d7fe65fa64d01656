/*
 * Lets a tk2d button adjust the suspension spring value kept by CarSetupInit. A click on
 * button_Increase or button_Decrease steps it and prints the returned figure, rounded to whole
 * units, into valueTkText. OnEnable and OnDisable add and remove the click handlers in pairs, so a
 * disabled button does not react.
 */
using System;
using UnityEngine;

public class ButtonSusSpring : MonoBehaviour {

		tk2dUIItem uiButtonItem;
		tk2dTextMesh buttontext;


		CarSetupInit setupInit;

		public tk2dTextMesh valueTkText;
	

		void  Awake (){
			uiButtonItem = gameObject.GetComponent<tk2dUIItem>();	
		
			buttontext = gameObject.GetComponentInChildren<tk2dTextMesh>();
		setupInit = GameObject.Find("CarSetupInit").GetComponent<CarSetupInit>();
		
		}


			void  Start (){

			}
	
			/// <summary>
			/// Only reads the current spring value for display and does not change it.
			/// </summary>
			public void DelaySetValue(){
				valueTkText.text = string.Format("{0:0.}", setupInit.SusSpringValue());
						

			}

	
	
		void  Update (){

		}

		void  OnEnable (){
		uiButtonItem.OnDown += new System.Action(ButtonDown);
		uiButtonItem.OnClickUIItem += new System.Action<tk2dUIItem>(Clicked);
}

void ButtonDown(){
		
			}
	
	
	void Clicked(tk2dUIItem clickedUIItem){
		
		
		if(name.Equals("button_Increase")){
			valueTkText.text = string.Format("{0:0.}", setupInit.SusSpringIncrease());
		}
		else if(name.Equals("button_Decrease")){
			valueTkText.text = string.Format("{0:0.}", setupInit.SusSpringDecrease());
		}
		
	}



	void  OnDisable (){
		uiButtonItem.OnDown -= new System.Action(ButtonDown);
		uiButtonItem.OnClickUIItem -= new System.Action<tk2dUIItem>(Clicked);

	}
}

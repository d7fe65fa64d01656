/*
 * Wires a tk2d button to the suspension damping setting on the scene's CarSetupInit object. If the
 * button's own GameObject is named button_Increase or button_Decrease, a click steps damping up or
 * down and writes the returned value into the shared label, rounded to a whole number (12.6 shows
 * as 13).
 */
using System;
using UnityEngine;

public class ButtonSusDamping : MonoBehaviour {

		tk2dUIItem uiButtonItem;
		tk2dTextMesh buttontext;


		CarSetupInit setupInit;

		public tk2dTextMesh valueTkText;
	

		void  Awake (){
			uiButtonItem = gameObject.GetComponent<tk2dUIItem>();	
		
			buttontext = gameObject.GetComponentInChildren<tk2dTextMesh>();
		// Needs an object named CarSetupInit to exist when Awake runs; otherwise Find returns null
		// and this line throws.
		setupInit = GameObject.Find("CarSetupInit").GetComponent<CarSetupInit>();
		
		}


			void  Start (){

			}

			public void DelaySetValue(){
				valueTkText.text = string.Format("{0:0.}", setupInit.SusDampingValue());
						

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
			valueTkText.text = string.Format("{0:0.}", setupInit.SusDampingIncrease());
		}
		else if(name.Equals("button_Decrease")){
			valueTkText.text = string.Format("{0:0.}", setupInit.SusDampingDecrease());
		}
		
	}



	void  OnDisable (){
		uiButtonItem.OnDown -= new System.Action(ButtonDown);
		uiButtonItem.OnClickUIItem -= new System.Action<tk2dUIItem>(Clicked);

	}
}

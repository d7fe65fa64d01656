/*
 * Connects a tk2d button to the suspension height setting held by CarSetupInit. Buttons named
 * button_Increase or button_Decrease change height on click and show the result in valueTkText as
 * a rounded whole number. DelaySetValue redisplays the current height without changing it.
 */
using System;
using UnityEngine;

public class ButtonSusHeight : MonoBehaviour {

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

			public void DelaySetValue(){
				valueTkText.text = string.Format("{0:0.}", setupInit.SusHeightValue());
						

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
		
		
		// The test uses this GameObject's name, not the clickedUIItem argument; any other name
		// leaves the value alone.
		if(name.Equals("button_Increase")){
			valueTkText.text = string.Format("{0:0.}", setupInit.SusHeightIncrease());
		}
		else if(name.Equals("button_Decrease")){
			valueTkText.text = string.Format("{0:0.}", setupInit.SusHeightDecrease());
		}
		
	}



	void  OnDisable (){
		uiButtonItem.OnDown -= new System.Action(ButtonDown);
		uiButtonItem.OnClickUIItem -= new System.Action<tk2dUIItem>(Clicked);

	}
}

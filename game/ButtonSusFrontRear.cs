/*
 * Switches the suspension setup screen between front and rear. A click on button_Front or
 * button_Rear sets the static isFrontSelected flag and reloads the height, spring, damping and
 * camber labels from CarSetupInit. It then recolours the four panels and three lines and sets
 * holderRotation on CarSetupInit. Because the flag is static, every instance and any other reader
 * share one value.
 */
using System;
using UnityEngine;

public class ButtonSusFrontRear : MonoBehaviour {

		tk2dUIItem uiButtonItem;
		tk2dTextMesh buttontext;
	
		public tk2dTextMesh sHeightValue;
		public tk2dTextMesh sSpringValue;
		public tk2dTextMesh sDamperValue;
		public tk2dTextMesh scamberValue;
		
		public SpriteRenderer sHeightPanel;
		public SpriteRenderer sSpringpanel;
		public SpriteRenderer sDamperPanel;
		public SpriteRenderer sCamberpanel;

		public SpriteRenderer line1;
		public SpriteRenderer line2;
		public SpriteRenderer line3;

	/// <summary>
	/// Shared by all instances, and each instance's Start sets it back to true.
	/// </summary>
	public static bool isFrontSelected = true;
	private CarSetupInit setupInit;

		void  Awake (){
				uiButtonItem = gameObject.GetComponent<tk2dUIItem>();	
		
				buttontext = gameObject.GetComponentInChildren<tk2dTextMesh>();
		
				setupInit = GameObject.Find("CarSetupInit").GetComponent<CarSetupInit>();
		
		}


		void  Start (){

		isFrontSelected = true;
	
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
		
		
		if(name.Equals("button_Front")){
				// The flag is set before the four values are read, so anything that consults it
				// during those reads sees the new side.
				isFrontSelected = true;
				sHeightValue.text = string.Format("{0:0.}", setupInit.SusHeightValue());
				sSpringValue.text = string.Format("{0:0.}", setupInit.SusSpringValue());
				sDamperValue.text = string.Format("{0:0.}", setupInit.SusDampingValue());
				scamberValue.text = string.Format("{0:0.}", setupInit.SusCamberValue());
		
		
				// Amber for front, blue for rear; every panel and line takes the same colour, so
				// the whole block matches the selected side.
				Color panelColor = new Color(1,0.808f,0,1);
			
				sHeightPanel.color = panelColor;
				sSpringpanel.color = panelColor;
				sDamperPanel.color = panelColor; 
				sCamberpanel.color = panelColor;
			
				line1.color = panelColor;
				line2.color = panelColor;
				line3.color = panelColor;
			
			setupInit.holderRotation = 125f;

		}
		
		else if(name.Equals("button_Rear")){
			
			isFrontSelected = false;
			
				sHeightValue.text = string.Format("{0:0.}", setupInit.SusHeightValue());
				sSpringValue.text = string.Format("{0:0.}", setupInit.SusSpringValue());
				sDamperValue.text = string.Format("{0:0.}", setupInit.SusDampingValue());
				scamberValue.text = string.Format("{0:0.}", setupInit.SusCamberValue());
		
		
				Color panelColor = new Color(0.271f, 0.71f, 1);
			
				sHeightPanel.color = panelColor;
				sSpringpanel.color = panelColor;
				sDamperPanel.color = panelColor; 
				sCamberpanel.color = panelColor;
			
				line1.color = panelColor;
				line2.color = panelColor;
				line3.color = panelColor;
			
			setupInit.holderRotation = 314f;

		}


	}



	void  OnDisable (){
		uiButtonItem.OnDown -= new System.Action(ButtonDown);
		// Removing a freshly built delegate still works, because delegates compare equal by target
		// and method.
		uiButtonItem.OnClickUIItem -= new System.Action<tk2dUIItem>(Clicked);

	}
}

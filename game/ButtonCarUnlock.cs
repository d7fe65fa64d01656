/*
 * Unlock button that opens the unlock dialog matching the currently selected car. The choice is
 * made by comparing CarSetupData.selectedCar with exact car names. The label is relocalised every
 * frame from GameDataScript.selectedLanguage.
 */
using System;
using UnityEngine;

public class ButtonCarUnlock : MonoBehaviour
{

	private tk2dUIItem uiButtonItem;
	private tk2dTextMesh buttontext;

	private SceneManagerMain sceneManager;

	private FontManager fontManager;

	void Awake()
	{
		uiButtonItem = gameObject.GetComponent<tk2dUIItem>();
		buttontext = gameObject.GetComponentInChildren<tk2dTextMesh>(); 
	}

	// Use this for initialization
	void Start ()
	{
		sceneManager = GameObject.Find("SceneManager").GetComponent<SceneManagerMain>();
	}

	// Update is called once per frame
	void Update ()
	{
		// Running each frame keeps the label in step with language changes; every call does a
		// GameObject.Find for FontManager.
		UpdateLanguage();
	}
	
	public void UpdateLanguage()
	{
		fontManager = GameObject.Find("FontManager").GetComponent<FontManager>();
		if(GameDataScript.selectedLanguage.Equals("english")) {
			fontManager.SetLanguage(buttontext, "unlock", "english");
		} else if(GameDataScript.selectedLanguage.Equals(("russian"))){
			fontManager.SetLanguage(buttontext, "отпереть", "russian");
		} else if(GameDataScript.selectedLanguage.Equals(("japanese"))){
			fontManager.SetLanguage(buttontext, "開店", "japanese");
		} else if(GameDataScript.selectedLanguage.Equals(("portugues"))){
			fontManager.SetLanguage(buttontext, "destravar", "portugues");
		}
	}


	void OnEnable()
	{
		uiButtonItem.OnDown += ButtonDown;
		uiButtonItem.OnClickUIItem += Clicked;
	}
	
	void ButtonDown()
	{
	}
	
	/// <summary>
	/// Tracing the chain: Car_xGTR opens the bonus dialog, Car_yHummer1 the offroad dialog, and
	/// Car_Camaro its own dialog. Any other name falls through to the general car unlock dialog. A
	/// car added to one of these groups must be added to the matching list here, or it gets the
	/// general dialog.
	/// </summary>
	void Clicked(tk2dUIItem clickedUIItem)
	{	
		string carName = CarSetupData.selectedCar;
		
		if(carName.Equals("Car_xAgera") || carName.Equals("Car_xGTR") || carName.Equals("Car_xPorsche964") || carName.Equals("Car_xGT40") || carName.Equals("Car_xEtype")){
			sceneManager.ShowBonusCarUnlockDialog();
		}
		else if(carName.Equals("Car_yBajaBeetle") || carName.Equals("Car_yHummer1") || carName.Equals("Car_yMaximusTruck") || carName.Equals("Car_yVantage77")){
			sceneManager.ShowOffroadCarUnlockDialog();
		}
		else if(carName.Equals("Car_Camaro")){
			sceneManager.ShowTwitterCarUnlockDialog();
		}
		else {
			sceneManager.ShowCarUnlockDialog();
		}
		
	}
	
	void OnDisable()
	{
		uiButtonItem.OnDown -= ButtonDown;
		uiButtonItem.OnClickUIItem -= Clicked;
	}
}

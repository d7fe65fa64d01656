/*
 * Back button shared by the car selection, car setup and track selection screens; its GameObject
 * name decides where it leads. Its label is localised at Start from
 * GameDataScript.selectedLanguage. Both the CarSetupInit and SceneManager objects must exist in
 * the scene, because Awake and Start look them up by name.
 */
using System;
using UnityEngine;

public class ButtonBack : MonoBehaviour
{

	private tk2dUIItem uiButtonItem;
	private tk2dTextMesh buttontext;
	private CarSetupInit setupInit;
	private SceneManagerMain sceneManager;

	private FontManager fontManager;

	void Awake()
	{
		uiButtonItem = gameObject.GetComponent<tk2dUIItem>();
		buttontext = gameObject.GetComponentInChildren<tk2dTextMesh>(); 
		setupInit = GameObject.Find("CarSetupInit").GetComponent<CarSetupInit>();
	}
	
	// Use this for initialization
	void Start ()
	{
		sceneManager = GameObject.Find("SceneManager").GetComponent<SceneManagerMain>();
		UpdateLanguage();
	}

	public void UpdateLanguage()
	{
		fontManager = GameObject.Find("FontManager").GetComponent<FontManager>();
		if(GameDataScript.selectedLanguage.Equals("english")) {
			fontManager.SetLanguage(buttontext, "back", "english");
		} else if(GameDataScript.selectedLanguage.Equals(("russian"))){
			fontManager.SetLanguage(buttontext, "назад", "russian");
		} else if(GameDataScript.selectedLanguage.Equals(("japanese"))){
			fontManager.SetLanguage(buttontext, "裏面", "japanese");
		} else if(GameDataScript.selectedLanguage.Equals(("portugues"))){
			fontManager.SetLanguage(buttontext, "regresso", "portugues");
		}
		
	}

	// Update is called once per frame
	void Update () {

	}
	
	void OnEnable ()
	{
		uiButtonItem.OnDown += ButtonDown;
		uiButtonItem.OnClickUIItem += Clicked;
	}
	
	void ButtonDown()
	{
		
	}
	
	/// <summary>
	/// From car selection, back returns to track selection in trackday mode and to the main menu in
	/// any other mode, such as freeDrive. From setup, the settings are saved before
	/// GoToCarSelection, so changes are kept when the screen is left. Any other name does nothing.
	/// </summary>
	void Clicked(tk2dUIItem clickedUIItem)
	{
		if(name.Equals("button_CarSelectionBack")){
			if(GameDataScript.selectedGameMode == "trackday"){
				sceneManager.GoToTrackSelection();
			} else {
				sceneManager.GoToMainMenu();
			}
		} else if(name.Equals("button_SetupBack")){
			setupInit.SaveCarSettings();
			sceneManager.GoToCarSelection();
		} else if(name.Equals("button_TrackSelectionBack")){
			sceneManager.GoToMainMenu();
		}
	}
	
	void OnDisable ()
	{
		uiButtonItem.OnDown -= ButtonDown;
		uiButtonItem.OnClickUIItem -= Clicked;
	}

}

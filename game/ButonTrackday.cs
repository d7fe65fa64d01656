/*
 * Trackday button on the main menu. A click switches the game mode to trackday and opens track
 * selection. Its label is localised once at Start from GameDataScript.selectedLanguage; unknown
 * languages keep the authored text.
 */
using System;
using UnityEngine;

public class ButonTrackday : MonoBehaviour
{

	private tk2dUIItem uiButtonItem;
	private tk2dTextMesh buttontext;

	private SceneManagerMain sceneManager;
	private FontManager fontManager;

	// Use this for initialization
	void Awake()
	{
		uiButtonItem = gameObject.GetComponent<tk2dUIItem>();
		buttontext = gameObject.GetComponentInChildren<tk2dTextMesh>(); 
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
			fontManager.SetLanguage(buttontext, "trackday", "english");
		} else if(GameDataScript.selectedLanguage.Equals(("russian"))){
			fontManager.SetLanguage(buttontext, "трек", "russian");
		} else if(GameDataScript.selectedLanguage.Equals(("japanese"))){
			fontManager.SetLanguage(buttontext, "トラックの日", "japanese");
		} else if(GameDataScript.selectedLanguage.Equals(("portugues"))){
			fontManager.SetLanguage(buttontext, "autódromo", "portugues");
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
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
	/// Mode and track are written to the static data before GoToTrackSelection, so the next screen
	/// reads the new values. A stored MainCity becomes Track_1; any other track is kept, for
	/// example Track_3 stays Track_3.
	/// </summary>
	void Clicked(tk2dUIItem clickedUIItem)
	{
		GameDataScript.selectedGameMode = "trackday";
		if(CarSetupData.selectedTrack.Equals("MainCity")){
			CarSetupData.selectedTrack = "Track_1";
		}
		sceneManager.GoToTrackSelection();
	}
	
	void OnDisable ()
	{
		uiButtonItem.OnDown -= ButtonDown;
		uiButtonItem.OnClickUIItem -= Clicked;
	}

}

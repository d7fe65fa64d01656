/*
 * Free drive button on the main menu. A click sets the free drive mode, restores the last city as
 * the track, and opens car selection. Its label is localised once at Start from
 * GameDataScript.selectedLanguage.
 */
using System;
using UnityEngine;

public class ButtonFreeDrive : MonoBehaviour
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
		UpdateLanguage();
	}
	
	public void UpdateLanguage()
	{
		fontManager = GameObject.Find("FontManager").GetComponent<FontManager>();
		if(GameDataScript.selectedLanguage.Equals("english")) {
			fontManager.SetLanguage(buttontext, "free.drive", "english");
		} else if(GameDataScript.selectedLanguage.Equals(("russian"))){
			fontManager.SetLanguage(buttontext, "драйв", "russian");
		} else if(GameDataScript.selectedLanguage.Equals(("japanese"))){
			fontManager.SetLanguage(buttontext, "運転する", "japanese");
		} else if(GameDataScript.selectedLanguage.Equals(("portugues"))){
			fontManager.SetLanguage(buttontext, "acionador", "portugues");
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
	
	void ButtonDown()
	{
	}
	
	/// <summary>
	/// Mode and track are set before navigating so the following screens read them. ButtonBack
	/// checks this mode: with freeDrive, back from car selection returns to the main menu.
	/// </summary>
	void Clicked(tk2dUIItem clickedUIItem)
	{
		GameDataScript.selectedGameMode = "freeDrive";
		CarSetupData.selectedTrack = CarSetupData.getLastCity();
		sceneManager.GoToCarSelection();
	}
	
	void OnDisable()
	{
		uiButtonItem.OnDown -= ButtonDown;
		uiButtonItem.OnClickUIItem -= Clicked;
	}

	
}

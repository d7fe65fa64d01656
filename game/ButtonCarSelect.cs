/*
 * Button that opens car selection through SceneManagerMain. Its label is localised from
 * GameDataScript.selectedLanguage on every frame rather than once in Start.
 */
using System;
using UnityEngine;

public class ButtonCarSelect : MonoBehaviour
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
	void Update () {
		// Because this runs each frame, the label follows a language change made while the button
		// is visible. Each call also does a GameObject.Find for FontManager.
		UpdateLanguage();
	}

	public void UpdateLanguage()
	{
		fontManager = GameObject.Find("FontManager").GetComponent<FontManager>();
		if(GameDataScript.selectedLanguage.Equals("english")) {
			fontManager.SetLanguage(buttontext, "select", "english");
		} else if(GameDataScript.selectedLanguage.Equals(("russian"))){
			fontManager.SetLanguage(buttontext, "выбрать", "russian");
		} else if(GameDataScript.selectedLanguage.Equals(("japanese"))){
			fontManager.SetLanguage(buttontext, "選択します", "japanese");
		} else if(GameDataScript.selectedLanguage.Equals(("portugues"))){
			fontManager.SetLanguage(buttontext, "escolher", "portugues");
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
	/// Navigation happens only on a full click; ButtonDown has an empty body.
	/// </summary>
	void Clicked(tk2dUIItem clickedUIItem)
	{	
		sceneManager.GoToCarSelection();
	}
	
	void OnDisable()
	{
		uiButtonItem.OnDown -= ButtonDown;
		uiButtonItem.OnClickUIItem -= Clicked;
	}

}

/*
 * Button that opens the car setup screen through SceneManagerMain. Its label is localised once at
 * Start from GameDataScript.selectedLanguage.
 */
using System;
using UnityEngine;

public class ButtonCarSetupMain : MonoBehaviour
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
	
	/// <summary>
	/// Public so it can be re-run after a language change. FontManager is found again on each call,
	/// and languages not listed leave the label unchanged.
	/// </summary>
	public void UpdateLanguage()
	{
		fontManager = GameObject.Find("FontManager").GetComponent<FontManager>();
		if(GameDataScript.selectedLanguage.Equals("english")) {
			fontManager.SetLanguage(buttontext, "setup", "english");
		} else if(GameDataScript.selectedLanguage.Equals(("russian"))){
			fontManager.SetLanguage(buttontext, "регулировка", "russian");
		} else if(GameDataScript.selectedLanguage.Equals(("japanese"))){
			fontManager.SetLanguage(buttontext, "セットアップ", "japanese");
		} else if(GameDataScript.selectedLanguage.Equals(("portugues"))){
			fontManager.SetLanguage(buttontext, "instalação", "portugues");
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
	/// Navigation runs only on a full click; ButtonDown has an empty body.
	/// </summary>
	void Clicked(tk2dUIItem clickedUIItem)
	{
		sceneManager.GoToCarSetup();
	}
	
	void OnDisable ()
	{
		uiButtonItem.OnDown -= ButtonDown;
		uiButtonItem.OnClickUIItem -= Clicked;
	}

	
}

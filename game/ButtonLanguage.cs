/*
 * Button that opens the language dialog through SceneManagerMain. Its label is localised once at
 * Start from GameDataScript.selectedLanguage.
 */
using System;
using UnityEngine;

public class ButtonLanguage : MonoBehaviour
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
	/// Public so it can be re-run after a new language is chosen. FontManager is found again on
	/// each call, and unlisted languages leave the label unchanged.
	/// </summary>
	public void UpdateLanguage()
	{
		fontManager = GameObject.Find("FontManager").GetComponent<FontManager>();
		if(GameDataScript.selectedLanguage.Equals("english")) {
			fontManager.SetLanguage(buttontext, "language", "english");
		} else if(GameDataScript.selectedLanguage.Equals(("russian"))){
			fontManager.SetLanguage(buttontext, "язык", "russian");
		} else if(GameDataScript.selectedLanguage.Equals(("japanese"))){
			fontManager.SetLanguage(buttontext, "言語", "japanese");
		} else if(GameDataScript.selectedLanguage.Equals(("portugues"))){
			fontManager.SetLanguage(buttontext, "idioma", "portugues");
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
	/// The dialog opens only on a full click; ButtonDown has an empty body.
	/// </summary>
	void Clicked(tk2dUIItem clickedUIItem)
	{
		sceneManager.ShowLanguageDialog();
	}
	
	void OnDisable ()
	{
		uiButtonItem.OnDown -= ButtonDown;
		uiButtonItem.OnClickUIItem -= Clicked;
	}

	
}

/*
 * Save button for the car setup screen. A click asks the CarSetupInit object to save the current
 * car settings. The label is localised at Start from GameDataScript.selectedLanguage. Only
 * english, russian, japanese and portugues are handled; any other value leaves the label as
 * authored.
 */
using System;
using UnityEngine;

public class ButonSaveCarSettings : MonoBehaviour
{

	private tk2dUIItem uiButtonItem;
	private tk2dTextMesh buttontext;
	private CarSetupInit setupInit;
	private FontManager fontManager;

	void Awake()
	{
		uiButtonItem = gameObject.GetComponent<tk2dUIItem>();
		buttontext = gameObject.GetComponentInChildren<tk2dTextMesh>();
		setupInit = GameObject.Find("CarSetupInit").GetComponent<CarSetupInit>();
	}

	// Use this for initialization
	void Start () {
		UpdateLanguage();
	}
	
	/// <summary>
	/// Public so it can run again after a language change. It finds FontManager again on every
	/// call, then passes the label mesh, the translated text and the language key to SetLanguage.
	/// </summary>
	public void UpdateLanguage()
	{
		fontManager = GameObject.Find("FontManager").GetComponent<FontManager>();
		if(GameDataScript.selectedLanguage.Equals("english")) {
			fontManager.SetLanguage(buttontext, "save", "english");
		} else if(GameDataScript.selectedLanguage.Equals(("russian"))){
			fontManager.SetLanguage(buttontext, "сохранять", "russian");
		} else if(GameDataScript.selectedLanguage.Equals(("japanese"))){
			fontManager.SetLanguage(buttontext, "セーブ", "japanese");
		} else if(GameDataScript.selectedLanguage.Equals(("portugues"))){
			fontManager.SetLanguage(buttontext, "salvar", "portugues");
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
	/// Saving happens only on a full click; ButtonDown has an empty body.
	/// </summary>
	void Clicked(tk2dUIItem clickedUIItem)
	{
		setupInit.SaveCarSettings();
	}
	
	void OnDisable()
	{
		uiButtonItem.OnDown -= ButtonDown;
		uiButtonItem.OnClickUIItem -= Clicked;
	}
}

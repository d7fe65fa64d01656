/*
 * Closes one of the main scene's modal dialogs. The object's name selects which SceneManagerMain
 * hide method runs, so renaming a close button in the scene disconnects it, and an unknown name
 * does nothing. The work happens on press-down; Clicked is subscribed but has an empty body.
 */
using System;
using UnityEngine;

public class ButonModalExit : MonoBehaviour
{

	private tk2dUIItem uiButtonItem;
	private tk2dTextMesh buttontext;
	private SceneManagerMain sceneManager;

	void Awake()
	{
		uiButtonItem = gameObject.GetComponent<tk2dUIItem>();
		buttontext = gameObject.GetComponentInChildren<tk2dTextMesh>();
	}

	// Use this for initialization
	void Start () {
		// Found by the scene object name SceneManager; ButtonDown needs this reference.
		sceneManager = GameObject.Find("SceneManager").GetComponent<SceneManagerMain>();
	}

	// Update is called once per frame
	void Update () {

	}
	
	void OnEnable()
	{
		uiButtonItem.OnDown += ButtonDown;
		uiButtonItem.OnClickUIItem += Clicked;
	}
	
	/// <summary>
	/// Bound to OnDown, so the dialog closes as soon as the button is pressed, before release.
	/// </summary>
	void ButtonDown()
	{
		if(name.Equals("ModalExitLanguage")) {
			sceneManager.HidelanguageDialog();
		} else if(name.Equals("ModalExitSettings")) {
			sceneManager.HideSettingsDialog();
		} else if(name.Equals("ModalExitCarUnlock")) {
			sceneManager.HideCarUnlockDialog();
		} else if(name.Equals("ModalExitBonusCarUnlock")) {
			sceneManager.HideBonusCarUnlockDialog();
		} else if(name.Equals("ModalExitBuyCar")) {
			sceneManager.HideBuyCarDialog();
		} else if(name.Equals("ModalExitInfo")) {
			sceneManager.HideCreditsInfoCarDialog();
		} else if(name.Equals("ModalExitOffroadCarUnlock")) {
			sceneManager.HideOffroadCarUnlockDialog();
		} else if(name.Equals("ModalExitTwitterCarUnlock")) {
			sceneManager.HideTwitterCarUnlockDialog();
		} else if(name.Equals("ModalExitBuyBonusCar")) {
			sceneManager.HideBuyBonusCarDialog();
		}
	}
	
	void Clicked(tk2dUIItem clickedUIItem)
	{
	
	}
	
	void OnDisable()
	{
		uiButtonItem.OnDown -= ButtonDown;
		uiButtonItem.OnClickUIItem -= Clicked;
	}
}

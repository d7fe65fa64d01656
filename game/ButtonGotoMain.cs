/*
 * Quits from a level back to MainScene. A click sets isTriggered and shows the loading screen.
 * LateUpdate then waits for its animation to finish before restoring time, starting menu music and
 * loading the scene. Setting SceneManagerMain.position to 1 makes CarAutoControll in the menu show
 * its substitute car instead of the drift intro.
 */
using UnityEngine;

public class ButtonGotoMain : MonoBehaviour {

	tk2dUIItem uiButtonItem;
	tk2dTextMesh buttontext;
		
	MusicManager musicManager;
	
	GameObject pausePanel;
	
	LoadingScreen loadingScreen;
	
	bool isTriggered;
	
	FontManager fontManager;
	
	void Awake () {
		uiButtonItem = gameObject.GetComponent<tk2dUIItem>();
		buttontext = gameObject.GetComponentInChildren<tk2dTextMesh>();
		
		pausePanel = GameObject.Find ("PausePanel");
		
		// The loading screen is optional, and a null reference selects the immediate load in
		// Clicked.
		GameObject loadingObj = GameObject.Find ("LoadingScreen");
		if(loadingObj != null) {
			loadingScreen = loadingObj.GetComponent<LoadingScreen>();
		}
		
		musicManager = GameObject.Find ("MusicManager").GetComponent<MusicManager>();
	}
	
	// Use this for initialization
	void Start () {
		if(gameObject.name.Equals("button_Quit"))
			UpdateLanguage();
		
	}
	
	// Update language.
	public void UpdateLanguage(){
		fontManager = GameObject.Find ("FontManager").GetComponent<FontManager>();
		
		if(GameDataScript.selectedLanguage.Equals("english")){
		 	fontManager.SetLanguage(buttontext, "quit", "english");
		} else if(GameDataScript.selectedLanguage.Equals("russian")){
			fontManager.SetLanguage(buttontext, "уволиться", "russian");
		} else if(GameDataScript.selectedLanguage.Equals("japanese")){
			fontManager.SetLanguage(buttontext, "見切り", "japanese");
		} else if(GameDataScript.selectedLanguage.Equals("portugues")) {
			fontManager.SetLanguage(buttontext, "desistir", "portugues");
		}
	}
	
	void LateUpdate () {
		
		if(isTriggered){
			// A null loading screen passes straight through, so a pending trigger is finished on
			// the next LateUpdate.
			if(loadingScreen == null || loadingScreen.isAnimationDone){
				SceneManagerMain.position = 1;
				// Time.timeScale is static and outlives a scene load, so it is set back to 1 here.
				Time.timeScale = 1f;
				GameDataScript.isGamePaused = false;
				
				musicManager.playMenuMusicStart();
				
				// Cleared so the load is requested only once.
				isTriggered = false;			
				Application.LoadLevel("MainScene");
				Debug.Log("ButtonGotoMain LateUpdate");
				
				GoogleAdmobAds.HideRectangleAd();
			}	
		}	
	}
	
	void OnEnable () {
		uiButtonItem.OnDown += ButtonDown;
		uiButtonItem.OnClickUIItem += Clicked;
	}
	
	void ButtonDown () {

	}
	
	void Clicked (tk2dUIItem clickedUIItem) {
		isTriggered = true;
		
		// Without a loading screen the scene loads at once; LateUpdate finishes the return.
		if(loadingScreen != null) {
			loadingScreen.LoadingSetOnScreen();
		} else {
			SceneManagerMain.position = 1;
			Time.timeScale = 1f;
			Application.LoadLevel("MainScene");	
		}
		
	}
	
	void OnDisable () {
		uiButtonItem.OnDown -= ButtonDown;
		uiButtonItem.OnClickUIItem -= Clicked;
	}
}

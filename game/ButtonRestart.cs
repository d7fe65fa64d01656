/*
 * Reloads the current level from a button. A click sets isTriggered and starts the loading screen.
 * LateUpdate waits until the loading animation is done, then sets SceneManagerMain.position to 1,
 * restores normal time scale, reloads the level by its own name and hides the rectangle ad.
 */
using UnityEngine;

public class ButtonRestart : MonoBehaviour {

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
		
		GameObject loadingObj = GameObject.Find ("LoadingScreen");
		if(loadingObj != null) {
			loadingScreen = loadingObj.GetComponent<LoadingScreen>();
		}
	}
	
	// Use this for initialization
	void Start () {
		// The label is localized only on the object named button_Restart.
		if(gameObject.name.Equals("button_Restart"))
			UpdateLanguage();
	}
	
	// Update language.
	public void UpdateLanguage(){
		fontManager = GameObject.Find ("FontManager").GetComponent<FontManager>();
		
		if(GameDataScript.selectedLanguage.Equals("english")){
		 	fontManager.SetLanguage(buttontext, "restart", "english");
		} else if(GameDataScript.selectedLanguage.Equals("russian")){
			fontManager.SetLanguage(buttontext, "Перезапуск", "russian");
		} else if(GameDataScript.selectedLanguage.Equals("japanese")){
			fontManager.SetLanguage(buttontext, "再起動", "japanese");
		} else if(GameDataScript.selectedLanguage.Equals("portugues")){
			fontManager.SetLanguage(buttontext, "reiniciar", "portugues");
		}
			
	}
	
	void LateUpdate () {
		// The reload runs only through the loading screen, so it waits until that animation
		// reports it is done.
		if(loadingScreen != null) {
			if(isTriggered) {
				
				if(loadingScreen.isAnimationDone){
					SceneManagerMain.position = 1;
					
					Time.timeScale = 1f;
					// Reloading by loadedLevelName restarts whichever level is open, and static
					// fields such as SceneManagerMain.position carry over into it.
					Application.LoadLevel(Application.loadedLevelName);
					isTriggered = false;
					
					GoogleAdmobAds.HideRectangleAd();
				}
				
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
		if(loadingScreen != null) {
			loadingScreen.LoadingSetOnScreen();
		}
	}
	
	void OnDisable () {
		uiButtonItem.OnDown -= ButtonDown;
		uiButtonItem.OnClickUIItem -= Clicked;
	}
}

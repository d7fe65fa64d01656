/*
 * Drives both the play and pause buttons, choosing the action by the object's name. Pause brings
 * the pause menu on screen and saves progress: in MainCity the collected boxes and the reset
 * position and heading, then in every level the selected car's mileage, followed by a commit of
 * player prefs. Play moves the menu off screen and hides the rectangle ad.
 */
using UnityEngine;

public class ButtonGamePause : MonoBehaviour {

	tk2dUIItem uiButtonItem;
	tk2dTextMesh buttontext;
	
	MusicManager musicManager;
	
	GameObject pausePanel;
	
	FontManager fontManager;
	
	void Awake () {
		uiButtonItem = gameObject.GetComponent<tk2dUIItem>();
		buttontext = gameObject.GetComponentInChildren<tk2dTextMesh>();
		
		pausePanel = GameObject.Find ("PausePanel");
	}
	
	// Use this for initialization
	void Start () {
		// Only the play button localizes its label at start.
		if(gameObject.name.Equals("button_Play"))
			UpdateLanguage();
	}
	
	// Update language.
	public void UpdateLanguage(){
		fontManager = GameObject.Find ("FontManager").GetComponent<FontManager>();
		
		// Each branch passes a fixed label for that language, and an unlisted language makes no
		// call.
		if(GameDataScript.selectedLanguage.Equals("english")){
		 	fontManager.SetLanguage(buttontext, "play", "english");
		} else if(GameDataScript.selectedLanguage.Equals("russian")){
			fontManager.SetLanguage(buttontext, "Начало", "russian");
		} else if(GameDataScript.selectedLanguage.Equals("japanese")){
			fontManager.SetLanguage(buttontext, "奏でる", "japanese");
		} else if(GameDataScript.selectedLanguage.Equals("portugues")) {
			fontManager.SetLanguage(buttontext, "jogo", "portugues");
		}
			
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnEnable () {
		uiButtonItem.OnDown += ButtonDown;
		uiButtonItem.OnClickUIItem += Clicked;
	}
	
	void ButtonDown () {

	}
	
	void Clicked (tk2dUIItem clickedUIItem) {
		
		if(gameObject.name.Equals("button_Play")) {
			
			pausePanel.BroadcastMessage("PauseMenuUIMoveOutScreen");
			
			GoogleAdmobAds.HideRectangleAd();
			
		} else if(gameObject.name.Equals("button_Pause")) {
			pausePanel.BroadcastMessage("PauseMenuUIMoveOnScreen");
		
			if(Application.loadedLevelName.Contains("MainCity")) {
				CarSetupData.setAllBoxCollected();
				CarSetupData.saveLastResetPoint(ResetPointManager.resetTransform.position);
				// Only the Y euler angle of the reset rotation is stored.
				CarSetupData.saveLastResetRotation(ResetPointManager.carRotation.eulerAngles.y);
			}
			
			CarSetupData.saveCarMiles(CarSetupData.selectedCar, CarSetupData.carTotalMiles);
			
			GameDataScript.SavePlayerPrefsCommit();
		} 
	}
	
	void OnDisable () {
		uiButtonItem.OnDown -= ButtonDown;
		uiButtonItem.OnClickUIItem -= Clicked;
	}
}

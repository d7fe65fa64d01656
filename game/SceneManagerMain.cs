using UnityEngine;

/// <summary>
/// Switches the menu screens and opens and closes the menu dialogs. position: 0 during the first
/// start's intro, 1 main menu and track selection, 2 car selection, 3 car setup.
/// </summary>
public class SceneManagerMain : MonoBehaviour {

	public static int position = 0;

	public MainUIEffects mainUI;
	public TrackSelectUIEffects trackSelectUI;
	public CarSelectUIEffects carSelectUI;
	public CarSetupUIEffects carSetupUI;

	public DialogLanguageEffects languageDialog;
	public DialogSettingsEffects settingsDialog;
	public DialogUnlockCar carUnlockDialog;
	public DialogUnlockBonusCar bonusCarUnlockDialog;
	public DialogUnlockOffroadCar offroadCarUnlockDialog;
	public DialogUnlockTwitterCar twitterCarUnlockDialog;
	public DialogBuyCar buyCarDialog;
	public DialogBuyBonusCar buyBonusCarDialog;
	public DialogInfoCredits creditsInfoDialog;

	TrackDataLoader trackDataLoader;

	void Awake () {
		trackDataLoader = GameObject.Find("TrackDataLoader").GetComponent<TrackDataLoader>();
	}

	void Start () {
		// Back from a drive there is no intro: the menu shows at once and the loading screen,
		// still on from the drive, goes off.
		if(position != 0) {
			GoToMainMenu();

			GameObject loadingObj = GameObject.Find("LoadingScreen");
			if(loadingObj != null) {
				LoadingScreen loadingScreen = loadingObj.GetComponent<LoadingScreen>();
				if(loadingScreen.isOnScreen)
					loadingScreen.LoadingSetOffScreen();
			}
		}
	}

	#region Screens
	public void GoToMainMenu() {
		trackSelectUI.TrackSelectUIMoveOutScreen();
		carSelectUI.CarSelectUIMoveOutScreen();
		mainUI.MainUIMoveOnScreen();
		position = 1;
	}

	public void GoToTrackSelection() {
		mainUI.MainUIMoveOutScreen();
		carSelectUI.CarSelectUIMoveOutScreen();
		trackSelectUI.TrackSelectUIMoveOnScreen();
		// Its captions were off while it was away: they take the current language.
		trackSelectUI.BroadcastMessage("UpdateLanguage");
		trackDataLoader.DisplayTrackData(null);
		position = 1;
	}

	public void GoToCarSelection() {
		mainUI.MainUIMoveOutScreen();
		trackSelectUI.TrackSelectUIMoveOutScreen();
		carSetupUI.CarSetupUIMoveOutScreen();
		carSelectUI.CarSelectUIMoveOnScreen();
		carSelectUI.BroadcastMessage("UpdateLanguage");
		position = 2;
	}

	public void GoToCarSetup() {
		carSelectUI.CarSelectUIMoveOutScreen();
		carSetupUI.CarSetupUIMoveOnScreen();
		position = 3;
	}
	#endregion

	// Every caption of the menu (screens, list and dialogs under A_HUDmain) takes the language
	// just stored.
	public void UpdateLanguage() {
		GameObject.Find("A_HUDmain").BroadcastMessage("UpdateLanguage");
	}

	#region Dialogs
	public void ShowLanguageDialog() {
		languageDialog.LanguageDialogOnScreen();
	}

	public void HidelanguageDialog() {
		languageDialog.LanguageDialogOutScreen();
	}

	public void ShowSettingsDialog() {
		settingsDialog.SettingsDialogOnScreen();
	}

	public void HideSettingsDialog() {
		settingsDialog.SettingsDialogOutScreen();
	}

	public void ShowCarUnlockDialog() {
		carUnlockDialog.CarUnlockDialogOnScreen();
	}

	public void HideCarUnlockDialog() {
		carUnlockDialog.CarUnlockDialogOutScreen();
	}

	public void ShowBonusCarUnlockDialog() {
		bonusCarUnlockDialog.BonusCarUnlockDialogOnScreen();
	}

	public void HideBonusCarUnlockDialog() {
		bonusCarUnlockDialog.BonusCarUnlockDialogOutScreen();
	}

	public void ShowOffroadCarUnlockDialog() {
		offroadCarUnlockDialog.OffroadCarUnlockDialogOnScreen();
	}

	public void HideOffroadCarUnlockDialog() {
		offroadCarUnlockDialog.OffroadCarUnlockDialogOutScreen();
	}

	public void ShowTwitterCarUnlockDialog() {
		twitterCarUnlockDialog.TwitterCarUnlockDialogOnScreen();
	}

	public void HideTwitterCarUnlockDialog() {
		twitterCarUnlockDialog.TwitterCarUnlockDialogOutScreen();
	}

	public void ShowBuyCarDialog() {
		buyCarDialog.BuyCarDialogOnScreen();
	}

	public void HideBuyCarDialog() {
		buyCarDialog.BuyCarDialogOutScreen();
	}

	public void ShowBuyBonusCarDialog() {
		buyBonusCarDialog.BuyBonusCarDialogOnScreen();
	}

	public void HideBuyBonusCarDialog() {
		buyBonusCarDialog.BuyBonusCarDialogOutScreen();
	}

	public void ShowCreditsInfoCarDialog() {
		creditsInfoDialog.CreditsInfoDialogOnScreen();
	}

	public void HideCreditsInfoCarDialog() {
		creditsInfoDialog.CreditsInfoDialogOutScreen();
	}
	#endregion
}

/*
 * Builds the objects of the menu scene and of the car setup scene, and registers each builder with
 * Host under its scene name. BuildMain creates the shared objects and the garage, then a HUD
 * camera under which each menu screen is built by its own helper. Each helper returns the screen's
 * component, and BuildMain stores it in a SceneManagerMain field; Dialogs writes the dialog fields
 * into that manager itself. Some references must exist before a helper runs, such as the track
 * loader before the track screen fills its text fields. BuildCarSetup reuses Common, Garage and
 * SetupPanels with no screen component.
 */
using UnityEngine;

/// <summary>
/// Builds the menu scene (MainScene) and the scene ButtonCareer loads (CarSetupScene): the objects
/// the menu scripts look up by name, with their public fields wired. Fonts, sprites and clips are
/// blank placeholders.
/// </summary>
public static class MenuScene {

	/// <summary>
	/// Only hands the two builders to Host; nothing is built here. Program calls this before
	/// Host.Start("MainScene"), so the name is registered by the time it is started.
	/// </summary>
	public static void Register()
	{
		Host.RegisterScene("MainScene", BuildMain);
		Host.RegisterScene("CarSetupScene", BuildCarSetup);
	}

	// ---------------- MainScene ----------------

	static void BuildMain()
	{
		// Shared with BuildCarSetup, so both scenes get the same Main Camera, topHUD and
		// FontManager objects.
		Common();
		Build.Comp<EG_OpenIAB>("OpenIAB");
		Build.Comp<GoogleAdmobAds>("GoogleAdmobAds");

		Build.Kept("LoadingScreen");
		Build.Kept("MusicManager");

		Garage();

		// The loader sits on RotationPivot inside TrackHolder. It must exist before
		// TrackSelection, which sets its three text fields. The loop fills four slots from prefabs
		// named from 1, so i = 0 gives "TrackModel_1" and i = 3 gives "TrackModel_4".
		TrackDataLoader loader = Build.Comp<TrackDataLoader>("TrackDataLoader", Build.Obj("RotationPivot", Build.Obj("TrackHolder")));
		loader.tracks = new GameObject[4];
		for(int i = 0; i < 4; i++)
			loader.tracks[i] = Build.Prefab("TrackModel_" + (i + 1));

		GameObject hud = Build.Obj("A_HUDmain");
		GameObject cam = Build.Obj("HUD Camera", hud);
		// Added here because intro.hudCamera below reads this component with GetComponent; without
		// it that field would be null.
		cam.AddComponent<Camera>();

		SceneManagerMain sm = Build.Comp<SceneManagerMain>("SceneManager");
		// Every screen is built under the HUD camera object, and only its returned component is
		// kept by the scene manager.
		sm.mainUI = MainMenu(cam);
		sm.trackSelectUI = TrackSelection(cam, loader);
		sm.carSelectUI = CarSelection(cam);
		sm.carSetupUI = CarSetup(cam);
		// Returns nothing: it assigns each dialog to its own field on sm.
		Dialogs(sm, cam);

		// The first start's drift: a car of the scene, and the still car shown instead when back from a drive.
		CarAutoControll intro = Build.Comp<CarAutoControll>("IntroDrift");
		// The intro drives the CarControl found on the object Build.Car returns.
		intro.carControl = Build.Car("IntroCar", "Intro", 1, 1400f, 250f).GetComponent<CarControl>();
		intro.hudCamera = cam.GetComponent<Camera>();
		intro.carSubstitute = Build.Obj("CarSubstitute");

		// Dragging on the screen turns the garage car or the track preview (zone ScreenRotateCar.ROTATE).
		GameObject rotate = Build.Obj("ScreenRotate");
		// A single default TouchZone is the only zone the controller gets.
		rotate.AddComponent<TouchController>().touchZones = new TouchZone[] { new TouchZone() };
		rotate.AddComponent<ScreenRotateCar>();
	}

	/// <summary>Main Camera, topHUD and FontManager (kept across loads, fonts on children named after the language).</summary>
	static void Common()
	{
		Build.Comp<Camera>("Main Camera");
		Build.Obj("topHUD");
		Build.Kept("FontManager");
	}

	/// <summary>The garage: CarSetupInit spawning the selected car on its turning holder, with every car prefab.</summary>
	static void Garage()
	{
		CarSetupInit init = Build.Comp<CarSetupInit>("CarSetupInit");
		init.isGarageMode = true;
		init.instantiateOnStart = true;
		// The floor is a child of the CarSetupInit object itself.
		init.circleFloor = Build.Obj("CircleFloor", init.gameObject);
		Build.CarPrefabs(init);
	}

	static MainUIEffects MainMenu(GameObject cam)
	{
		MainUIEffects ui = Build.Comp<MainUIEffects>("MainMenu", cam);
		GameObject go = ui.gameObject;
		ui.buttonFreeDrive = Build.Button<ButtonFreeDrive>(go, "button_FreeDrive").gameObject;
		ui.butonTrackday = Build.Button<ButonTrackday>(go, "button_Trackday").gameObject;
		ui.buttonCareer = Build.Button<ButtonCareer>(go, "button_Career", "career").gameObject;

		ui.panelTop = Build.Obj("panelTop", go);
		Build.Button<ButtonSettings>(ui.panelTop, "button_Settings");
		Build.Button<ButtonLanguage>(ui.panelTop, "button_Language");
		Build.Button<ButtonStandings>(ui.panelTop, "button_Standings");

		ui.panelBottom = Build.Obj("panelBottom", go);
		// Each name gives the object name and, lower-cased, the third argument. For example,
		// "FollowTwitter" gives "button_FollowTwitter" with "followtwitter", the same pair the
		// Twitter unlock dialog passes by hand.
		foreach(string social in new string[] { "Gplay", "Facebook", "FollowTwitter", "Info", "Rate" })
			Build.Button<ButtonSocials>(ui.panelBottom, "button_" + social, social.ToLower());
		Build.Button<ButtonMore>(ui.panelBottom, "button_More");
		return ui;
	}

	static TrackSelectUIEffects TrackSelection(GameObject cam, TrackDataLoader loader)
	{
		TrackSelectUIEffects ui = Build.Comp<TrackSelectUIEffects>("TrackSelection", cam);
		GameObject go = ui.gameObject;
		ui.buttonBack = Build.Button<ButtonBack>(go, "button_TrackSelectionBack").gameObject;
		ui.butonSelect = Build.Button<ButtonTrackSelect>(go, "button_TrackSelect").gameObject;
		ui.butonLeaders = Build.Button<ButtonTrackLeaders>(go, "button_TrackLeaders").gameObject;

		ui.panelTrackInfo = Build.Obj("panelTrackInfo", go);
		loader.trackNameText = Build.Text(ui.panelTrackInfo, "TrackName");
		loader.descriptionText = Build.Text(ui.panelTrackInfo, "Description");
		loader.personalBestText = Build.Text(ui.panelTrackInfo, "PersonalBest");

		// The entry prefab: its name, length and best lap, and a tint for the selected one.
		GameObject entry = Build.Prefab("TrackPanel");
		Build.Comp<tk2dSlicedSprite>("Background", entry);
		// An empty name puts the panel button on the entry prefab itself. The text lookup on the
		// next line runs before Length and BestLap are added, so it cannot return either of those.
		ButtonTrackSelectPanel panel = Build.ButtonOn<ButtonTrackSelectPanel>(entry, "");
		panel.trackScreenName = entry.GetComponentInChildren<tk2dTextMesh>();
		panel.trackLength = Build.Text(entry, "Length");
		panel.trackBestTime = Build.Text(entry, "BestLap");
		panel.spriteRenderer = Build.Comp<SpriteRenderer>("Image", entry);

		// The scroll area goes straight into the screen's scrollArea field through the out
		// parameter.
		PopulateTrackList list = ScrollList<PopulateTrackList>(go, "TrackScrollingList", out ui.scrollArea);
		ui.ScrollList = list.gameObject;
		list.trackPanelPrefab = entry;
		return ui;
	}

	/// <summary>A scrolling list name under parent: a tk2dUIScrollableArea with a "Content" container, and a T.</summary>
	static T ScrollList<T>(GameObject parent, string name, out tk2dUIScrollableArea area) where T : Component
	{
		GameObject go = Build.Obj(name, parent);
		area = go.AddComponent<tk2dUIScrollableArea>();
		area.contentContainer = Build.Obj("Content", go);
		area.VisibleAreaLength = 20f;
		// T is added last, so the area and its Content child already exist when Unity creates it.
		return go.AddComponent<T>();
	}

	static CarSelectUIEffects CarSelection(GameObject cam)
	{
		CarSelectUIEffects ui = Build.Comp<CarSelectUIEffects>("CarSelection", cam);
		GameObject go = ui.gameObject;
		ui.buttonBack = Build.Button<ButtonBack>(go, "button_CarSelectionBack").gameObject;
		ui.butonSelect = Build.Button<ButtonStart>(go, "button_Start").gameObject;
		ui.butonSetup = Build.Button<ButtonCarSetupMain>(go, "button_Setup").gameObject;
		ui.butonUnlock = Build.Button<ButtonCarUnlock>(go, "button_Unlock").gameObject;

		// The entry prefab: the car's name, drive type, image, lock and "new" mark.
		GameObject entry = Build.Prefab("CarPanel");
		Build.Comp<tk2dSlicedSprite>("Background", entry);
		ButtonCarSelectPanel panel = Build.ButtonOn<ButtonCarSelectPanel>(entry, "");
		panel.carScreenName = entry.GetComponentInChildren<tk2dTextMesh>();
		panel.carType = Build.Text(entry, "Type");
		panel.newText = Build.Text(entry, "New", "new");
		panel.newText.gameObject.SetActive(false);
		panel.spriteRenderer = Build.Comp<SpriteRenderer>("Image", entry);
		panel.lockImage = Build.Comp<SpriteRenderer>("Lock", entry);
		panel.lockImage.sprite = new Sprite("lock");
		// Off for the first car, which updateCarLock skips; on for a car found locked.
		panel.lockImage.enabled = false;
		panel.twitterImage = new Sprite("twitter");

		PopulateCarList list = ScrollList<PopulateCarList>(go, "CarScrollingList", out ui.scrollArea);
		ui.ScrollList = list.gameObject;
		list.carPanelPrefab = entry;
		// One image per car name, in the same order, so carImages[i] matches CarNames[i].
		list.carImages = new Sprite[CarSetupData.CarNames.Length];
		for(int i = 0; i < list.carImages.Length; i++)
			list.carImages[i] = new Sprite(CarSetupData.CarNames[i]);

		// Name, power and weight of the car in the garage.
		GameObject stats = Build.Obj("CarStats", go);
		stats.AddComponent<tk2dUIScrollbar>();
		CarStatsDisplay display = stats.AddComponent<CarStatsDisplay>();
		display.carScreenName = Build.Text(stats, "CarName");
		// The stats object carries a scrollbar of its own, but the display is given the one on the
		// WeightBar child.
		display.weightscrollbar = Build.Comp<tk2dUIScrollbar>("WeightBar", stats);
		return ui;
	}

	// ---------------- Car setup panels (both scenes) ----------------

	static CarSetupUIEffects CarSetup(GameObject cam)
	{
		CarSetupUIEffects ui = Build.Comp<CarSetupUIEffects>("CarSetup", cam);
		GameObject go = ui.gameObject;
		GameObject done = Build.Obj("button_Done", go);
		// The Done object carries two components: the save button added here and ButtonCarSelect
		// added next, so both act on the same object.
		Build.ButtonOn<ButonSaveCarSettings>(done, null);
		done.AddComponent<ButtonCarSelect>();
		ui.buttonDone = done;
		ui.butonBack = Build.Button<ButtonBack>(go, "button_SetupBack").gameObject;
		SetupPanels(go, ui);
		return ui;
	}

	/// <summary>
	/// The tuning panels under parent: panelSusHeight, panelSusSpring, panelSusDamping and
	/// panelSusCamber each with button_Increase, button_Decrease and a "Value" text;
	/// panelGearRatios with its scrollbar; button_Front, button_Rear, button_Reset and Lines.
	/// Fills ui's fields when given.
	/// </summary>
	static void SetupPanels(GameObject parent, CarSetupUIEffects ui)
	{
		SpriteRenderer heightPanel, springPanel, damperPanel, camberPanel;
		// SusPanel is generic over the button type, so each call passes a lambda that sets that
		// type's valueTkText. Each panel's two buttons and the axle buttons below then share one
		// Value text.
		tk2dTextMesh height = SusPanel<ButtonSusHeight>(parent, "panelSusHeight", out heightPanel, (b, v) => b.valueTkText = v);
		tk2dTextMesh spring = SusPanel<ButtonSusSpring>(parent, "panelSusSpring", out springPanel, (b, v) => b.valueTkText = v);
		tk2dTextMesh damper = SusPanel<ButtonSusDamping>(parent, "panelSusDamping", out damperPanel, (b, v) => b.valueTkText = v);
		tk2dTextMesh camber = SusPanel<ButtonSusCamber>(parent, "panelSusCamber", out camberPanel, (b, v) => b.valueTkText = v);

		GameObject gear = Build.Obj("panelGearRatios", parent);
		Build.Text(gear, "Text", "gear ratio");
		ScrollGearRatio ratio = gear.AddComponent<ScrollGearRatio>();
		ratio.scrollbar = Build.Comp<tk2dUIScrollbar>("Scrollbar", gear);
		// Points the scrollbar's messages at the object that carries ScrollGearRatio.
		ratio.scrollbar.SendMessageTarget = gear;

		GameObject lines = Build.Obj("Lines", parent);
		SpriteRenderer[] line = new SpriteRenderer[3];
		for(int i = 0; i < 3; i++)
			line[i] = Build.Comp<SpriteRenderer>("line" + (i + 1), lines);

		GameObject[] axle = new GameObject[2];
		string[] names = { "button_Front", "button_Rear" };
		// Both axle buttons get the same value texts, panels and lines. Only the third argument
		// differs: i = 0 gives "front" and i = 1 gives "rear".
		for(int i = 0; i < 2; i++) {
			ButtonSusFrontRear b = Build.Button<ButtonSusFrontRear>(parent, names[i], i == 0 ? "front" : "rear");
			b.sHeightValue = height;
			b.sSpringValue = spring;
			b.sDamperValue = damper;
			b.scamberValue = camber;
			b.sHeightPanel = heightPanel;
			b.sSpringpanel = springPanel;
			b.sDamperPanel = damperPanel;
			b.sCamberpanel = camberPanel;
			b.line1 = line[0];
			b.line2 = line[1];
			b.line3 = line[2];
			axle[i] = b.gameObject;
		}
		GameObject reset = Build.Button<ButtonResetCar>(parent, "button_Reset").gameObject;

		// ui is null from BuildCarSetup. The panels and axle buttons are still built and linked
		// there; only the screen's fields are skipped.
		if(ui != null) {
			ui.butonReset = reset;
			ui.butonFront = axle[0];
			ui.butonRear = axle[1];
			ui.Lines = lines;
			ui.panelGearRatios = gear;
			ui.panelSusHeight = heightPanel.gameObject;
			ui.panelSusSpring = springPanel.gameObject;
			ui.panelSusDamping = damperPanel.gameObject;
			ui.panelSusCamber = camberPanel.gameObject;
		}
	}

	static tk2dTextMesh SusPanel<T>(GameObject parent, string name, out SpriteRenderer panel, System.Action<T, tk2dTextMesh> setValueText) where T : Component
	{
		panel = Build.Comp<SpriteRenderer>(name, parent);
		GameObject go = panel.gameObject;
		tk2dTextMesh value = Build.Text(go, "Value");
		foreach(string b in new string[] { "button_Increase", "button_Decrease" }) {
			// The increase button gets "+" and the decrease button "-". Both receive the same
			// Value text through setValueText.
			setValueText(Build.Button<T>(go, b, b == "button_Increase" ? "+" : "-"), value);
		}
		return value;
	}

	// ---------------- Dialogs ----------------

	static void Dialogs(SceneManagerMain sm, GameObject cam)
	{
		// Reused as the out target for every dialog, so each dialogPanel must be assigned before
		// the next Dialog call overwrites it.
		GameObject panel;

		sm.languageDialog = Dialog<DialogLanguageEffects>(cam, "DialogLanguage", "ModalExitLanguage", out panel);
		sm.languageDialog.dialogPanel = panel;
		// One mark is shared by all four language buttons.
		Transform langMark = Build.Text(panel, "Selection", "*").transform;
		foreach(string lang in new string[] { "english", "russian", "japanese", "portugues" })
			Build.Button<ButtonLanguageSelection>(panel, "button_" + lang, lang).selectionGraphic = langMark;

		sm.settingsDialog = Dialog<DialogSettingsEffects>(cam, "DialogSettings", "ModalExitSettings", out panel);
		sm.settingsDialog.dialogPanel = panel;
		ButtonSoundSetting sound = Build.Button<ButtonSoundSetting>(panel, "button_Sound");
		// The check text is a child of the sound button itself, not of the panel; the music button
		// below follows the same pattern.
		sound.selectionGraphic = Build.Text(sound.gameObject, "Check", "on").gameObject;
		ButtonMusicSetting musicOn = Build.Button<ButtonMusicSetting>(panel, "button_Music");
		musicOn.selectionGraphic = Build.Text(musicOn.gameObject, "Check", "on").gameObject;
		Transform unitMark = Build.Text(panel, "UnitSelection", "*").transform;
		// The kph and mph buttons share one mark, as do the two steering buttons.
		Build.Button<ButtonKphMph>(panel, "button_kph", "kph").selectionGraphic = unitMark;
		Build.Button<ButtonKphMph>(panel, "button_mph", "mph").selectionGraphic = unitMark;
		Transform steerMark = Build.Text(panel, "SteerSelection", "*").transform;
		Build.Button<ButtonSteeringSetting>(panel, "button_SteerButton", "buttons").selectionGraphic = steerMark;
		Build.Button<ButtonSteeringSetting>(panel, "button_SteerTilt", "tilt").selectionGraphic = steerMark;

		sm.carUnlockDialog = Dialog<DialogUnlockCar>(cam, "DialogCarUnlock", "ModalExitCarUnlock", out panel);
		sm.carUnlockDialog.dialogPanel = panel;
		// The unlock data is added to the dialog's root object, next to DialogUnlockCar, while its
		// texts go under the panel.
		CarUnlockData carData = sm.carUnlockDialog.gameObject.AddComponent<CarUnlockData>();
		carData.unlockConditionsText = Build.Text(panel, "Conditions");
		carData.boxCollectedText = Build.Text(panel, "Collected");
		Build.Button<Button_UnlockNow>(panel, "button_unlockCarNow");

		sm.bonusCarUnlockDialog = Dialog<DialogUnlockBonusCar>(cam, "DialogBonusCarUnlock", "ModalExitBonusCarUnlock", out panel);
		sm.bonusCarUnlockDialog.dialogPanel = panel;
		BonusCarUnlockData bonusData = sm.bonusCarUnlockDialog.gameObject.AddComponent<BonusCarUnlockData>();
		bonusData.car1 = Build.Comp<SpriteRenderer>("Car1", panel);
		bonusData.car2 = Build.Comp<SpriteRenderer>("Car2", panel);
		bonusData.driveConditions = Build.Text(panel, "Conditions");
		Build.Button<Button_UnlockNow>(panel, "button_unlockBonusCarNow");

		sm.offroadCarUnlockDialog = Dialog<DialogUnlockOffroadCar>(cam, "DialogOffroadCarUnlock", "ModalExitOffroadCarUnlock", out panel);
		sm.offroadCarUnlockDialog.dialogPanel = panel;
		CarOffroadUnlockData offroadData = sm.offroadCarUnlockDialog.gameObject.AddComponent<CarOffroadUnlockData>();
		offroadData.unlockConditionsText = Build.Text(panel, "Conditions");
		offroadData.boxCollectedText = Build.Text(panel, "Collected");
		// Shares its object name with the unlock button of the car unlock dialog, but sits under a
		// different panel.
		Build.Button<Button_UnlockNow>(panel, "button_unlockCarNow");

		sm.twitterCarUnlockDialog = Dialog<DialogUnlockTwitterCar>(cam, "DialogTwitterCarUnlock", "ModalExitTwitterCarUnlock", out panel);
		sm.twitterCarUnlockDialog.dialogPanel = panel;
		sm.twitterCarUnlockDialog.gameObject.AddComponent<CarTwitterUnlockData>();
		Build.Text(panel, "Conditions", "Follow us twice to unlock");
		Build.Button<ButtonSocials>(panel, "button_FollowTwitter", "followtwitter");

		sm.buyCarDialog = Dialog<DialogBuyCar>(cam, "DialogBuyCar", "ModalExitBuyCar", out panel);
		sm.buyCarDialog.dialogPanel = panel;
		// Three buy buttons, each with the same "buy" argument and differing only in object name.
		foreach(string p in new string[] { "button_buy_p1", "button_buy_p2", "button_buy_p3" })
			Build.Button<ButonBuyCar>(panel, p, "buy");

		sm.buyBonusCarDialog = Dialog<DialogBuyBonusCar>(cam, "DialogBuyBonusCar", "ModalExitBuyBonusCar", out panel);
		sm.buyBonusCarDialog.dialogPanel = panel;
		Build.Button<ButonBuyCar>(panel, "button_buy_p4", "buy");

		sm.creditsInfoDialog = Dialog<DialogInfoCredits>(cam, "DialogInfo", "ModalExitInfo", out panel);
		sm.creditsInfoDialog.dialogPanel = panel;
		Build.Text(panel, "Credits", "Credits");
	}

	/// <summary>A dialog name under parent carrying T, with a "Panel" child holding its exit button.</summary>
	static T Dialog<T>(GameObject parent, string name, string exit, out GameObject panel) where T : Component
	{
		GameObject go = Build.Obj(name, parent);
		panel = Build.Obj("Panel", go);
		// Every exit button lives under the panel, while T goes on the dialog root returned to the
		// caller.
		Build.Button<ButonModalExit>(panel, exit, "x");
		return go.AddComponent<T>();
	}

	// ---------------- CarSetupScene ----------------

	/// <summary>The garage with the tuning panels under "A_HUDCarSetup"; no menu screens.</summary>
	static void BuildCarSetup()
	{
		Common();
		Garage();
		GameObject hud = Build.Obj("A_HUDCarSetup");
		GameObject cam = Build.Obj("HUD Camera", hud);
		cam.AddComponent<Camera>();
		// Built straight under the camera, with no CarSetup object and no screen fields to fill.
		SetupPanels(cam, null);
		// Unlike the Done button of the main scene, this save button carries no ButtonCarSelect.
		Build.Button<ButonSaveCarSettings>(cam, "button_Save");
	}
}

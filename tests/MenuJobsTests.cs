/*
 * Drives the menu scene through typed commands and then checks scene objects, static game data and
 * PlayerPrefs. Each test begins with Restart through Menu or CarSelection, or seeds PlayerPrefs or
 * CarSetupData first so the menu reads those values as it loads. The base class gives every test
 * its own prefs file, and Restart clears only the engine. Calling Menu or CarSelection again
 * partway through a test therefore checks that settings, languages and unlocks survive a fresh
 * start.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>The menu scene (MainScene): one test a job, each run from its tap or frames.</summary>
public class MenuJobsTests : GameTest
{
	// A fresh start, through the intro, to the main menu.
	static void Menu()
	{
		// Fourteen seconds covers the intro. After ten seconds the menu is still hidden and the
		// intro car is still driving, as the first test shows.
		Restart();
		Run("wait 14");
	}

	// From the main menu to car selection in free drive.
	static void CarSelection()
	{
		Menu();
		// The three-second waits after a tap let the screen change finish before anything is
		// checked.
		Run("tap button_FreeDrive", "wait 3");
	}

	/// <summary>
	/// Find fails the test when the path is missing, so false here means the object exists but it
	/// or one of its parents is inactive.
	/// </summary>
	static bool Shown(string path)
	{
		return Find(path).activeInHierarchy;
	}

	// A dialog's panel is on screen when active and not scaled to nothing.
	static bool Open(string dialog)
	{
		// A panel that is still scaling in reads as closed, which is why each open is followed by
		// a one-second wait.
		GameObject panel = Find(dialog + "/Panel");
		return panel.activeInHierarchy && panel.transform.localScale.x > 0.99f;
	}

	[Fact]
	public void FirstStartPlaysIntroThenMenuAndBackFromDriveShowsMenuAtOnce()
	{
		// The language is set before Restart so the menu picks it up on its first load.
		PlayerPrefs.SetString("selectedLanguage", "portugues");
		Restart();
		Run("wait 10");
		Assert.False(Shown("button_FreeDrive"));
		Assert.True(Get<CarControl>("IntroCar").motorInput > 0);

		Run("wait 4", "ads");
		Assert.True(Shown("button_FreeDrive") && Shown("panelTop/button_Settings") && Shown("button_More"));
		AudioSource music = Get<AudioSource>("MusicManager");
		Assert.True(music.isPlaying);
		Assert.Equal("menu music", music.clip.name);
		Assert.True(Said("[ads] bannerView shown"));
		Assert.Equal("acionador", Text("button_FreeDrive"));
		Assert.Equal("ajustamento", Text("button_Settings"));
		Assert.Equal("portugues", Get<tk2dTextMesh>("button_Settings").font.name);

		// Back from a drive: the new scene's first frame shows the menu.
		Run("load MainScene", "wait 0.02");
		Assert.True(Shown("button_FreeDrive"));
		Assert.False(Shown("IntroCar"));
		Assert.True(Shown("CarSubstitute"));
	}

	[Fact]
	public void LanguagePickChangesEveryCaptionAndHoldsAfterRestart()
	{
		Menu();
		// The track and car screens are shown once in the old language. The checks after the
		// Russian pick therefore cover captions that had already been set.
		Run("tap button_Trackday", "wait 3", "tap button_TrackSelect", "wait 3", "tap button_CarSelectionBack", "wait 3", "tap button_TrackSelectionBack", "wait 3");
		Run("tap button_Language", "wait 1");
		Assert.True(Open("DialogLanguage"));

		Run("tap button_russian");
		Assert.Equal("драйв", Text("button_FreeDrive"));
		Assert.Equal("трек", Text("button_Trackday"));
		Assert.Equal("язык", Text("button_Language"));
		Assert.Equal("установка", Text("button_Settings"));
		// The selection marker is a child of the picked language's button, so finding it there
		// shows which button is marked.
		Assert.Equal("Selection", Find("button_russian").transform.Find("Selection").name);

		Run("tap ModalExitLanguage", "wait 1");
		Assert.False(Open("DialogLanguage"));
		Run("tap button_Trackday", "wait 3");
		Assert.Equal("назад", Text("button_TrackSelectionBack"));
		Assert.Equal("чемпион", Text("button_TrackLeaders"));
		Run("tap button_TrackSelect", "wait 3");
		Assert.Equal("назад", Text("button_CarSelectionBack"));
		Assert.Equal("начинать", Text("button_Start"));

		// Restart keeps the prefs file, so the picked language comes back from storage.
		Menu();
		Assert.Equal("драйв", Text("button_FreeDrive"));
		Assert.Equal("репутация", Text("button_Standings"));
	}

	[Fact]
	public void SettingsAreSavedAndStillSetAfterRestart()
	{
		Menu();
		Run("tap button_Settings", "wait 1");
		Assert.True(Open("DialogSettings"));
		Run("tap button_Sound", "tap button_Music", "tap button_mph", "tap button_SteerTilt", "wait 1");
		Assert.False(GameDataScript.isSoundOn);
		Assert.False(Get<AudioSource>("MusicManager").isPlaying);
		Assert.Equal("mph", GameDataScript.selectedUnit);
		Assert.Equal("tilt", GameDataScript.getSteeringControl());

		// Sound stays off after the restart because it is read back from PlayerPrefs.
		Menu();
		Assert.False(GameDataScript.isSoundOn);
		Run("tap button_Settings", "wait 1");
		Assert.False(Shown("button_Sound/Check"));
		Assert.False(Shown("button_Music/Check"));
		Assert.False(Get<AudioSource>("MusicManager").isPlaying);
		// The unit and steering markers are moved under the chosen button, so their parent's name
		// tells which option the dialog shows as chosen.
		Assert.Equal("button_mph", Find("UnitSelection").transform.parent.name);
		Assert.Equal("button_SteerTilt", Find("SteerSelection").transform.parent.name);
	}

	[Fact]
	public void FreeDriveStartShowsLoadingSavesCarHidesBannerAndLoadsCity()
	{
		Menu();
		// A track day picked earlier: free drive goes back to the last city.
		Run("tap button_Trackday", "wait 3", "tap Track_2", "tap button_TrackSelectionBack", "wait 3");
		Run("tap button_FreeDrive", "wait 3");
		Assert.Equal("freeDrive", GameDataScript.selectedGameMode);
		Assert.Equal("MainCity", CarSetupData.selectedTrack);
		Assert.True(Shown("button_Start"));

		// Starting shows the loading screen, saves the car and its default settings (front
		// distance, spring and damper first), and hides the banner. The level itself only loads
		// after the two-second wait further on.
		Run("tap Car_Porsche911_WHITE", "tap button_Start", "ads");
		Assert.True(Shown("LoadingScreen/Panel"));
		Assert.Equal("Car_Porsche911_WHITE", PlayerPrefs.GetString("LastSelectedCar", ""));
		Assert.StartsWith("0.15,35000,500,", CarSetupData.getCarSettings("Car_Porsche911_WHITE"));
		Assert.True(Said("[ads] bannerView hidden"));
		Assert.False(Said("[level] MainCity"));

		Run("wait 2");
		Assert.True(Said("[level] MainCity"));
		Assert.Equal("MainCity", Application.loadedLevelName);
	}

	[Fact]
	public void TrackDayShowsTrackDataTurnsPreviewOpensLeadersAndGoesToCars()
	{
		// The seeded 83.4 seconds shows later as "01:23.4" under PersonalBest.
		CarSetupData.saveTrackLapTime("Car_Camaro", "Track_2", 83.4f);
		Menu();
		Run("tap button_Trackday", "wait 3");
		Assert.Equal("trackday", GameDataScript.selectedGameMode);
		Assert.True(Shown("button_TrackSelect"));
		Assert.Equal("5.1 Km", Text("Track_2/Length"));

		// Miles picked in settings: the list follows when it shows again.
		Run("tap button_TrackSelectionBack", "wait 3", "tap button_Settings", "wait 1", "tap button_mph", "tap ModalExitSettings", "wait 1", "tap button_Trackday", "wait 3");
		// With miles chosen, 5.1 km divided by about 1.609 gives 3.17, which is shown as "3.2
		// miles".
		Assert.Equal("3.2 miles", Text("Track_2/Length"));

		Run("tap Track_2");
		Assert.Equal("Chuck Valley", Text("TrackName"));
		Assert.Equal("Length: 3.2 miles\nSmooth Tarmac", Text("Description"));
		Assert.Equal("Personal Best: 01:23.4", Text("PersonalBest"));
		Assert.Equal("TrackModel_2(Clone)", Find("TrackDataLoader").transform.GetChild(0).name);

		// A drag of 2 on the rotate zone sets holderRotation to -40. The holder's y angle then
		// reads as 320, because Unity keeps Euler angles between 0 and 360, and the wait lets it
		// turn there.
		Run("press rotate", "dragzone rotate 2 0", "release rotate", "wait 3");
		Assert.Equal(-40f, Get<TrackDataLoader>("TrackDataLoader").holderRotation);
		Assert.InRange(Find("TrackDataLoader").transform.localEulerAngles.y, 315f, 325f);

		Run("tap button_TrackLeaders");
		// Leaders opens the leaderboard whose id GameIds gives for the picked track.
		Assert.True(Said("[view] " + GameIds.GetLeaderboardTrackId("Track_2")));

		Run("tap button_TrackSelect", "wait 3");
		Assert.True(Shown("button_Start"));
		Assert.False(Shown("button_TrackSelect"));
		Assert.Equal("Track_2", CarSetupData.selectedTrack);
	}

	[Fact]
	public void CarSelectionListsCarsSpawnsPickShowsStatsLocksBackAndTurns()
	{
		CarSelection();
		Transform list = Find("CarScrollingList/Content").transform;
		// The list has one entry for each name in CarSetupData.CarNames.
		Assert.Equal(CarSetupData.CarNames.Length, list.childCount);
		Assert.True(Get<ButtonCarSelectPanel>("Content/Car_FordFiestaRS").isLocked);
		Assert.False(Get<ButtonCarSelectPanel>("Content/Car_Porsche911_WHITE").isLocked);

		Run("tap Car_Porsche911_WHITE", "wait 3");
		CarSetupInit init = Get<CarSetupInit>("CarSetupInit");
		Assert.Equal("Car_Porsche911_WHITE", init.carControl.name);
		Assert.Equal("911 White  (RWD)", Text("CarName"));
		// The stat bars are scrollbar values between 0 and 1; the Hummer's weight bar is full.
		Assert.InRange(Get<tk2dUIScrollbar>("CarStats").Value, 0.70f, 0.74f);
		Assert.InRange(Find("WeightBar").GetComponent<tk2dUIScrollbar>().Value, 0.66f, 0.70f);
		Assert.True(Shown("button_Start") && Shown("button_Setup"));
		Assert.False(Shown("button_Unlock"));

		Run("tap Car_yHummer1", "wait 3");
		Assert.Equal("Car_yHummer1", init.carControl.name);
		Assert.Equal(1f, Find("WeightBar").GetComponent<tk2dUIScrollbar>().Value);
		Assert.True(Shown("button_Unlock"));
		Assert.False(Shown("button_Start") || Shown("button_Setup"));

		Run("press rotate", "dragzone rotate 2 0", "release rotate", "wait 3");
		// The same drag that turned the track to -40 turns the car holder to 85.
		Assert.Equal(85f, init.holderRotation);
		Assert.InRange(init.transform.localEulerAngles.y, 80f, 90f);

		Run("tap button_CarSelectionBack", "wait 3");
		Assert.True(Shown("button_FreeDrive"));
		// Back from car selection returns to the screen that led there, here the track selection
		// of a track day.
		Run("tap button_Trackday", "wait 3", "tap button_TrackSelect", "wait 3", "tap button_CarSelectionBack", "wait 3");
		Assert.True(Shown("button_TrackSelect"));
		Assert.False(Shown("button_FreeDrive"));
	}

	[Fact]
	public void UnlockDialogsShowNeedsBesidePlayerHasAndMetCarsAreOpen()
	{
		// The seeded counts are 20 yellow and 5 blue boxes, which unlock Car_FordFiestaRS. Driving
		// 3000 km in Car_Peugeot_207 and 3100 km in Car_AstonRapide unlocks Car_xEtype.
		PlayerPrefs.SetString("Boxes_yellow", "1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20");
		PlayerPrefs.SetString("Boxes_blue", "1,2,3,4,5");
		CarSetupData.saveCarMiles("Car_FerrariCalifornia", 1000.4f);
		CarSetupData.saveCarMiles("Car_Peugeot_207", 3000);
		CarSetupData.saveCarMiles("Car_AstonRapide", 3100);
		CarSelection();
		Assert.False(Get<ButtonCarSelectPanel>("Content/Car_FordFiestaRS").isLocked);
		Assert.False(Get<ButtonCarSelectPanel>("Content/Car_xEtype").isLocked);

		Run("tap Car_MitsubishiEvo", "tap button_Unlock", "wait 1");
		Assert.True(Open("DialogCarUnlock"));
		// Each need is shown beside what the player has: Car_MitsubishiEvo asks for 30, 20 and 0
		// boxes against the 20, 5 and 0 collected.
		Assert.Equal("> 30 Yellow Box\n\n> 20 Blue Box\n\n> 0 Red Box", Text("DialogCarUnlock/Panel/Conditions"));
		Assert.Equal("20\n\n5\n\n0", Text("DialogCarUnlock/Panel/Collected"));
		Run("tap ModalExitCarUnlock", "wait 1");

		Run("tap Car_yHummer1", "tap button_Unlock", "wait 1");
		Assert.True(Open("DialogOffroadCarUnlock"));
		Assert.Equal("> 50 Green Box\n\n> 40 Orange Box", Text("DialogOffroadCarUnlock/Panel/Conditions"));
		Assert.Equal("0\n\n0", Text("DialogOffroadCarUnlock/Panel/Collected"));
		Run("tap ModalExitOffroadCarUnlock", "wait 1");

		Run("tap Car_xAgera", "tap button_Unlock", "wait 1");
		Assert.True(Open("DialogBonusCarUnlock"));
		// Remaining distance is the 3000 km goal minus the distance driven. For
		// Car_FerrariCalifornia that is 3000 - 1000.4 = 1999.6, shown as 2000km; Car_Mercedes_CLK
		// has not been driven, so its full 3000km is shown.
		Assert.Equal("2000km Remaining\n\n\n3000km Remaining\n\n\n", Text("DialogBonusCarUnlock/Panel/Conditions"));
		Assert.Equal("Car_FerrariCalifornia", Find("Car1").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("Car_Mercedes_CLK", Find("Car2").GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void TwitterOpenedTwiceThenBackInGameUnlocksCamaro()
	{
		CarSelection();
		Run("tap Car_Camaro", "tap button_Unlock", "wait 1");
		Assert.True(Open("DialogTwitterCarUnlock"));

		// Focus off and on stand for leaving the game for the page and coming back. The first
		// return leaves Car_Camaro locked; the second unlocks it.
		Run("tap Panel/button_FollowTwitter", "focus off", "focus on");
		Assert.True(CarSetupData.getLockedCar("Car_Camaro"));
		Run("tap Panel/button_FollowTwitter", "focus off", "focus on", "wait 1");
		Assert.False(CarSetupData.getLockedCar("Car_Camaro"));
		Assert.False(Get<ButtonCarSelectPanel>("Content/Car_Camaro").isLocked);
		// Unlocking hides the lock sprite, shows the New badge, closes the dialog and reports the
		// achievement.
		Assert.False(Find("Car_Camaro/Lock").GetComponent<SpriteRenderer>().enabled);
		Assert.True(Shown("Car_Camaro/New"));
		Assert.False(Open("DialogTwitterCarUnlock"));
		Assert.True(Said("[achievement] " + GameIds.GetAchUnlockCarId("Car_Camaro")));
		Assert.True(Shown("button_Start") && Shown("button_Setup"));
		Assert.False(Shown("button_Unlock"));

		// The unlock is kept in PlayerPrefs, so a fresh start still shows Car_Camaro open.
		CarSelection();
		Assert.False(Get<ButtonCarSelectPanel>("Content/Car_Camaro").isLocked);
	}

	[Fact]
	public void BuyDialogsShowStorePricesAndUnpaidPurchaseUnlocksNothing()
	{
		CarSelection();
		// The price is set on the store component before the buy dialog opens, and the dialog's
		// first button shows it.
		Get<EG_OpenIAB>("OpenIAB").SetSKUPrice("android.advance.pack", "$1.99");
		Run("tap Car_FordFiestaRS", "tap button_Unlock", "wait 1", "tap DialogCarUnlock/Panel/button_unlockCarNow", "wait 1");
		Assert.True(Open("DialogBuyCar"));
		Assert.Equal("$1.99", Text("button_buy_p1"));
		Assert.Equal("buy", Text("button_buy_p2"));

		// An unpaid purchase is only reported: the car stays locked and the Unlock button stays
		// up.
		Run("tap button_buy_p1");
		Assert.True(Said("[purchase] android.advance.pack not paid"));
		Assert.True(CarSetupData.getLockedCar("Car_FordFiestaRS"));
		Assert.True(Shown("button_Unlock"));

		Run("tap ModalExitBuyCar", "tap ModalExitCarUnlock", "tap Car_xAgera", "tap button_Unlock", "wait 1", "tap button_unlockBonusCarNow", "wait 1");
		Assert.True(Open("DialogBuyBonusCar"));
		Run("tap button_buy_p4");
		Assert.True(Said("[purchase] android.bonus.pack not paid"));
		Assert.True(CarSetupData.getLockedCar("Car_xAgera"));
	}

	[Fact]
	public void CarSetupTunesPerAxleWithinBoundsSavesResetsAndAppliesOnSpawn()
	{
		CarSelection();
		Run("tap button_Setup", "wait 3");
		Assert.Equal(3, SceneManagerMain.position);
		Assert.True(Shown("panelSusHeight/button_Increase"));

		// Height starts at 15 and stops at its bound of 30, so twenty taps end on 30.
		for(int i = 0; i < 20; i++)
			Run("tap panelSusHeight/button_Increase");
		Assert.Equal("30", Text("panelSusHeight/Value"));
		// The tuning panels follow the chosen axle. The rear still shows height 15, and one tap
		// each moves spring from 35 to 34, damping from 50 to 55 and camber from 0 to 1.
		Run("tap button_Rear", "tap panelSusSpring/button_Decrease", "tap panelSusDamping/button_Increase", "tap panelSusCamber/button_Increase");
		Assert.Equal("15", Text("panelSusHeight/Value"));
		Assert.Equal("34", Text("panelSusSpring/Value"));
		Assert.Equal("55", Text("panelSusDamping/Value"));
		Assert.Equal("1", Text("panelSusCamber/Value"));
		// A scroll to 0.95 lands on 0.9.
		Run("scroll panelGearRatios 0.95");
		Assert.Equal(0.9f, Get<tk2dUIScrollbar>("panelGearRatios").Value);

		Run("tap button_Done", "wait 3");
		Assert.True(Shown("button_Start"));
		string saved = CarSetupData.getCarSettings("Car_Peugeot_207");
		string[] f = saved.Split(',');
		// Shown values are stored scaled: height 30 becomes 0.3, spring 34 becomes 34000, damping
		// 55 becomes 550. The rear camber shown as 1 is stored as -1, and the gear ratio 0.9 comes
		// last.
		Assert.Equal(0.3f, float.Parse(f[0]), 3);
		Assert.Equal(new[] { "35000", "500", "0" }, new[] { f[1], f[2], f[3] });
		Assert.Equal(new[] { "0.15", "34000", "550", "-1", "0.9" }, new[] { f[4], f[5], f[6], f[7], f[8] });

		CarSelection();
		Run("tap Car_Peugeot_207");
		CarSetupInit init = Get<CarSetupInit>("CarSetupInit");
		// Spawning the car applies the saved values to its wheel colliders.
		Assert.Equal(0.3f, init.WheelFR.suspensionDistance, 3);
		Assert.Equal(34000f, init.WheelRR.suspensionSpring.spring);

		// On a device whose locale writes decimals with a comma.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		Run("tap button_Setup", "wait 3", "tap button_Reset");
		// Reset stores the default values for both axles and a gear ratio of 0.5.
		Assert.Equal("0.15,35000,500,0,0.15,35000,500,0,0.5", CarSetupData.getCarSettings("Car_Peugeot_207"));
		Run("tap button_Front", "tap panelSusHeight/button_Decrease", "tap button_SetupBack", "wait 3");
		Assert.StartsWith("0.14,", CarSetupData.getCarSettings("Car_Peugeot_207"));
		// Picking another car and then Car_Peugeot_207 again spawns it anew, which applies the
		// 0.14 just saved.
		Run("tap Car_Porsche911_WHITE", "tap Car_Peugeot_207");
		Assert.Equal(0.14f, init.WheelFR.suspensionDistance, 3);
	}

	[Fact]
	public void SocialButtonsOpenServiceViewsPagesAndCredits()
	{
		Menu();
		// Each social button reports a service view or an opened address. Info opens a dialog
		// instead.
		Run("tap button_Gplay", "tap button_Standings", "tap button_Facebook", "tap panelBottom/button_FollowTwitter", "tap button_Rate", "tap button_More", "tap button_Info", "wait 1");
		Assert.True(Said("[view] leaderboards"));
		Assert.True(Said("[view] achievements"));
		Assert.Contains(Host.Said, s => s.StartsWith("[url] fb://"));
		Assert.Contains(Host.Said, s => s.StartsWith("[url] twitter://"));
		Assert.Contains(Host.Said, s => s.StartsWith("[url] https://store."));
		Assert.Contains(Host.Said, s => s.StartsWith("[url] https://play.google.com/store/apps/developer"));
		Assert.True(Open("DialogInfo"));
	}

	[Fact]
	public void CareerLoadsCarSetupScene()
	{
		// Career loads CarSetupScene with Car_Peugeot_207 and its default height of 15.
		Menu();
		Run("tap button_Career", "wait 1");
		Assert.True(Said("[level] CarSetupScene"));
		Assert.Equal("CarSetupScene", Application.loadedLevelName);
		Assert.Equal("Car_Peugeot_207", Get<CarSetupInit>("CarSetupInit").carControl.name);
		Assert.Equal("15", Text("panelSusHeight/Value"));
	}
}

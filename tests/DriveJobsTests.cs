/*
 * Drives the level scripts end to end through text commands to the host (load, wait, tap, drive,
 * hit, enter, jump, show), one test per job of the drive levels, and checks scene objects, saved
 * data and the host's log lines in Said. Most tests begin with Drive, which sets and saves the
 * menu's choices before the level loads, so the level start finds them. State in the static
 * CarSetupData and GameDataScript carries across steps, and after Host.Reset the saved data is
 * still found, as the box and jump tests show.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The drive scenes, MainCity and Track_1 to Track_4: one test a job.</summary>
public class DriveJobsTests : GameTest
{
	// A drive as the menu leaves it (mode, place and car chosen and saved), then the level loads
	// and its start plays out: the pause panel slides off, CarMain takes the car, controls show.
	// In the city the car appears inside ResetPoint1 and the physics tells the trigger.
	static CarControl Drive(string level, string car = "Car_Peugeot_207")
	{
		// Only MainCity is free drive; every other level runs as a track day.
		GameDataScript.selectedGameMode = level == "MainCity" ? "freeDrive" : "trackday";
		CarSetupData.selectedTrack = level;
		CarSetupData.selectedCar = car;
		CarSetupData.saveLastSelectedCar();
		Run("load " + level, "wait 5");
		if (level == "MainCity")
			Run("enter ResetPoint1", "leave ResetPoint1");
		return Commands.Car();
	}

	[Fact]
	public void SpawnsSavedCarAndSetupAtResetPointThenStarts()
	{
		Restart();
		// Of these nine values the test checks three: the first, 0.2, as the front left suspension
		// distance; the sixth, 45000, as the rear right spring; and the eighth, 2, as the rear
		// right wheel's z angle.
		CarSetupData.saveCarSettings("Car_Porsche911_WHITE", "0.2,40000,600,-3,0.25,45000,700,2,0.5");
		CarSetupData.saveLastResetPoint(new Vector3(150, 0, 150));
		CarSetupData.saveLastResetRotation(180);
		CarSetupData.saveCarCamera(1);
		// Two seconds after Start the loading panel is still up and the screen controls still
		// hidden; they change only after the next four seconds.
		Run("wait 14", "tap button_FreeDrive", "wait 3", "tap Car_Porsche911_WHITE", "tap button_Start", "wait 2");
		Assert.True(Find("LoadingScreen/Panel").activeInHierarchy);
		Assert.False(Find("ScreenControls").activeSelf);

		Run("wait 4");
		CarControl car = Get<CarMain>("MAIN").getSelectedCar();
		Assert.Same(Get<CarSetupInit>("CarSetupInit").carControl, car);
		Assert.Equal("Car_Porsche911_WHITE", car.name);
		// The car stands 0.1 above the saved reset point, whose y of 0 becomes 0.1, and faces the
		// saved 180 degrees.
		Assert.Equal(new Vector3(150, 0.1f, 150), car.transform.position);
		Assert.Equal(180, car.transform.eulerAngles.y, 1);
		Assert.Equal(0.2f, car.WheelFL.suspensionDistance, 3);
		Assert.Equal(45000, car.WheelRR.suspensionSpring.spring);
		Assert.Equal(2, car.WheelRR.transform.localEulerAngles.z, 1);
		CamSmoothFollow cam = Get<CamSmoothFollow>("Main Camera");
		// Camera view 1 was saved, which gives the follow camera at distance 4.5 without velocity
		// following.
		Assert.Equal(4.5f, cam.distance);
		Assert.False(cam.followVelocity);
		Assert.False(Find("LoadingScreen/Panel").activeSelf);
		Assert.True(Find("ScreenControls").activeSelf && Find("A_HUDmain").activeSelf && Find("topHUD").activeSelf);
		AudioSource music = Get<AudioSource>("MusicManager");
		Assert.True(music.isPlaying);
		Assert.Equal("city music", music.clip.name);
	}

	[Fact]
	public void HudShowsSpeedGearRevsDriveTypeAndMileage()
	{
		GameDataScript.setSelectedUnit("mph");
		CarSetupData.saveCarMiles("Car_Porsche911_WHITE", 10);
		Drive("MainCity", "Car_Porsche911_WHITE");
		Run("rpm 3500", "drive 0 0 10 0 0.1 1000", "wait 0.1", "show RpmMark");

		Assert.Equal("29", Text("Speed"));
		Assert.Equal("MPH", Text("SpeedUnit"));
		Assert.Equal("1", Text("Gear"));
		Assert.Equal("7000", Text("MaxRPM"));
		// At 3500 rpm, half of the 7000 maximum, the rev marker stands at 1.65.
		Assert.True(Said("  RpmMark at 1.65"));
		Assert.Equal("RWD", Text("CarType"));
		Assert.Equal(11.3f, CarSetupData.carTotalMiles, 2);
		Assert.Equal("7mi", Text("Range"));

		// A car without a sound component: the gear comes from its controls, the distance still adds up.
		Get<CarMain>("MAIN").m_CarSound = null;
		Run("drive 0 0 10 0 0.1 2000", "wait 0.1");
		// With no sound component the HUD shows the controller's own gear text: a number, R or N.
		Assert.Equal(Commands.Car().GetComponent<CarControl>().getGear(), Text("Gear"));
		Assert.Equal("8mi", Text("Range"));
	}

	[Fact]
	public void ControlsTurnZonesTiltAndKeysIntoCarInputs()
	{
		GameDataScript.setSteeringControl("tilt");
		CarControl car = Drive("MainCity");
		Run("tilt 0.5", "press gas", "wait 0.5", "show Car_Peugeot_207");
		// The inputs line ends with the brake force factor in four characters, which must be above
		// 1.3 here.
		Assert.Contains(Host.Said, s => s.StartsWith("  inputs: steer 0.50, throttle 1.00, brake 0.00, handbrake 0.00, gear 1, brake force x")
			&& float.Parse(s.Substring(s.Length - 4)) > 1.3f);
		// At a standstill the brake pedal reverses: gear goes to -1 with full motor input, while
		// the handbrake reads 1.
		Run("release gas", "press brake", "press hbrake", "wait 0.1");
		Assert.Equal(-1, car.gearInput);
		Assert.Equal(1, car.motorInput);
		Assert.Equal(1, car.handbrakeInput);
		// At speed the same pedal brakes instead: gear stays 1, brake input 1 and brake force
		// factor 1.
		Run("release brake", "release hbrake", "drive 0 0 40", "press brake", "wait 0.1");
		Assert.Equal(1, car.gearInput);
		Assert.Equal(1, car.brakeInput);
		Assert.Equal(1, car.brakeForceFactor);

		// With the on-screen controls switched off, the keyboard axes drive steering and throttle
		// and leave the brake at 0.
		Get<CarScreenControls>("ScreenControls").screenControlsEnabled = false;
		Run("axis Horizontal -1", "axis Vertical 1", "wait 0.5");
		Assert.True(car.steerInput < -0.9f);
		Assert.Equal(1, car.motorInput);
		Assert.Equal(0, car.brakeInput);
	}

	[Fact]
	public void DriveButtonsCycleCameraSwitchTcCarAndReset()
	{
		// The HUD shows before CarMain has the car: a tap then changes nothing.
		Run("load MainCity", "wait 2.2", "tap button_TC", "wait 3");
		Assert.True(Get<CarMain>("MAIN").m_CarSettings.tc);
		Assert.Equal("TC ON", Text("button_TC"));

		CarControl car = Drive("MainCity");
		CamSmoothFollow cam = Get<CamSmoothFollow>("Main Camera");
		Run("tap button_Camera");
		Assert.Equal(4.5f, cam.distance);
		Assert.Equal(1, CarSetupData.getCarCamera());
		Run("tap button_Camera");
		Assert.True(Get<CamFixTo>("Main Camera").enabled && !cam.enabled);
		Run("tap button_Camera");
		Assert.True(cam.enabled && cam.followVelocity);
		Assert.Equal(0, CarSetupData.getCarCamera());

		Run("tap button_TC");
		Assert.Equal("TC OFF", Text("button_TC"));
		// Turning TC off also turns off ESP on the car's settings.
		Assert.False(car.GetComponent<CarSettings>().tc || car.GetComponent<CarSettings>().esp);

		Pass("ResetPoint3");
		// After driving off, the reset puts the car one unit above the last reset point passed,
		// ResetPoint3, with no velocity.
		Run("drive 5 0 5 400 0 400", "tap button_ResetCar");
		Assert.Equal(Find("ResetPoint3").transform.position + Vector3.up, car.transform.position);
		Assert.Equal(Vector3.zero, car.rigidbody.velocity);

		// The next-car button moves the selection to another car of the scene, here ParkedCar.
		Run("tap button_NextCar");
		Assert.Equal("ParkedCar", Commands.Car().name);
	}

	[Fact]
	public void PauseSavesResumesRestartsAndQuits()
	{
		Drive("MainCity");
		Pass("ResetPoint2");
		Run("drive 0 0 10 0 0 500", "hit Box_Red_1", "tap button_Pause", "wait 2", "ads");
		// Pausing stops time, hides the screen controls and shows the rectangle ad; resuming
		// reverses all three.
		Assert.Equal(0, Time.timeScale);
		Assert.True(GameDataScript.isGamePaused && Find("button_Play").activeInHierarchy);
		Assert.False(Find("ScreenControls").activeSelf);
		Assert.True(Said("[ads] rectangleView shown"));

		Run("tap button_Play", "wait 2", "ads");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Find("ScreenControls").activeSelf && !GameDataScript.isGamePaused);
		Assert.True(Said("[ads] rectangleView hidden"));

		// Restart loads MainCity a second time and puts the car 0.1 above ResetPoint2, the last
		// reset point passed before it.
		Run("tap button_Pause", "wait 2", "tap button_Restart", "wait 7");
		Assert.Equal(2, Host.Said.Count(s => s == "[level] MainCity"));
		Assert.Equal(new Vector3(0, 0.1f, 150), Commands.Car().transform.position);
		Run("enter ResetPoint2", "leave ResetPoint2", "tap button_Pause", "wait 2", "tap button_Quit", "wait 2");
		Assert.True(Said("[level] MainScene"));

		// After the game starts afresh, the last reset point, the one red box and about 0.65 miles
		// for the car stay saved.
		Restart();
		Assert.Equal(new Vector3(0, 0, 150), CarSetupData.getLastResetPoint());
		Assert.Equal(1, CarSetupData.getTotalBoxes("Red"));
		Assert.InRange(CarSetupData.getCarMiles("Car_Peugeot_207"), 0.6f, 0.7f);

		// Quitting from the pause menu of a drive without a loading screen.
		Drive("Track_1");
		// Even with no loading screen, quitting unpauses and switches the music back to the menu
		// tune.
		Object.Destroy(Find("LoadingScreen"));
		Run("tap button_Pause", "wait 2", "tap button_Quit", "wait 2");
		Assert.False(GameDataScript.isGamePaused);
		Assert.Equal("menu music", Get<AudioSource>("MusicManager").clip.name);
	}

	[Fact]
	public void LapTimingSavesBestLapCatchesCutsAndWrongWay()
	{
		Drive("Track_1");
		// Passing ResetPoint1 with the last argument true raises the wrong-way notice.
		Pass("ResetPoint1", 0, true);
		Assert.Equal("-wrong way-", Text("NotificationText"));

		Pass("TimerTrigger");
		Lap(7);
		float best = CarSetupData.getTrackLapTime("Car_Peugeot_207", "Track_1");
		Assert.InRange(best, 49, 51);
		Assert.Equal(HudGameTimer.getTimerString(best), Text("LapTimeBest"));
		Assert.Equal("new personal best", Text("NotificationText"));
		Assert.True(Said("[achievement] ach_first_lap_Track_1"));
		// The leaderboard gets the best lap in thousandths of a second, rounded: a lap of 50.25
		// would post 50250.
		Assert.True(Said("[score] lb_laptime_Track_1 " + Mathf.RoundToInt(best * 1000)));

		// This lap is caught as a cut, so the notice shows and the saved best stays unchanged.
		Lap(1, 4);
		Assert.Equal("cut detected lap will not count", Text("NotificationText"));
		Assert.Equal(best, CarSetupData.getTrackLapTime("Car_Peugeot_207", "Track_1"));

		// A lap time already saved for another car on Track_4 earns that track's first-lap
		// achievement as soon as the level loads.
		CarSetupData.saveTrackLapTime("Car_FordFiestaRS", "Track_4", 90);
		Drive("Track_4");
		Assert.True(Said("[achievement] ach_first_lap_Track_4"));
	}

	[Fact]
	public void BoxesBreakAndStayTakenBreakablesPushAndExplode()
	{
		CarControl car = Drive("MainCity");
		Run("drive 0 0 10", "hit Box_Yellow_3");
		GameObject box = Find("Box_Yellow_3");
		// A hit box hides its renderer and collider at once, drops debris and is marked taken in
		// the save; a second later it is gone.
		Assert.False(box.renderer.enabled || box.collider.enabled);
		Assert.NotNull(Host.FindAny("BoxDebris(Clone)"));
		Assert.True(CarSetupData.getBoxTaken("Yellow", 3));
		Run("wait 1.1");
		Assert.Null(Host.FindAny("Box_Yellow_3"));

		Run("hit Barrel_1");
		Assert.False(Find("Barrel_1").collider.enabled);
		Assert.NotNull(Host.FindAny("BarrelDebris(Clone)"));
		// A barrel pushes the car back along z with a force of mass × 100; a mine pushes it up
		// with the same size, and its explosion has a radius of 20.
		Assert.Equal(-car.rigidbody.mass * 100, car.rigidbody.lastForce.z);
		Run("hit Mine_1");
		Assert.Equal(car.rigidbody.mass * 100, car.rigidbody.lastForce.y);
		Assert.Equal(20, Get<DetonatorForce>("Explosion(Clone)").radius);

		Run("tap button_Pause");
		// After a fresh start the taken box stays inactive while untouched ones show, and the
		// yellow total is still 1.
		Host.Reset();
		Drive("MainCity");
		Assert.False(Find("Box_Yellow_3").activeSelf);
		Assert.True(Find("Box_Yellow_4").activeSelf);
		Assert.Equal(1, CarSetupData.getTotalBoxes("Yellow"));
	}

	[Fact]
	public void AchievementsForCarsMileageAndHighestJump()
	{
		// Starting at 14999.9, the 200-unit drive must cross the 15k mark for that car's
		// achievement.
		CarSetupData.saveCarMiles("Car_Peugeot_207", 14999.9f);
		CarControl car = Drive("MainCity");
		Run("drive 0 0 10 0 0 200");
		for (int i = 1; i <= 20; i++)
			Run("hit Box_Yellow_" + i);
		for (int i = 1; i <= 5; i++)
			Run("hit Box_Blue_" + i);
		Run("tap button_Pause", "wait 4");
		Assert.True(Said("[achievement] ach_unlock_Car_FordFiestaRS"));
		// Twenty yellow and five blue boxes unlock the Fiesta but not the Evo.
		Assert.False(Said("[achievement] ach_unlock_Car_MitsubishiEvo"));
		Assert.True(Said("[achievement] ach_milage_10000km"));
		Assert.True(Said("[achievement] ach_15k_milage_Car_Peugeot_207"));

		// Only the first, higher jump posts a score, in centimetres: 3.5 gives 350, and the lower
		// jump of 2 posts nothing.
		Run("jump 3.5", "jump 2");
		Assert.Equal(1, Host.Said.Count(s => s.StartsWith("[score] lb_highest_jump")));
		Assert.True(Said("[score] lb_highest_jump 350"));

		// After a fresh start a jump of 3 stays below the saved best of 3.5, so no score is posted
		// and the record is unchanged.
		Host.Reset();
		Drive("MainCity");
		Run("jump 3");
		Assert.DoesNotContain(Host.Said, s => s.StartsWith("[score] lb_highest_jump"));
		Assert.Equal(3.5f, CarSetupData.getCarHighJump());
	}

	[Fact]
	public void TrafficRunsItsPathsStopsOnHitAndRestarts()
	{
		Drive("MainCity");
		AI_Car car1 = Get<AI_Car>("AI_Car_1"), car2 = Get<AI_Car>("AI_Car_2"), car3 = Find("AI_Car_3").GetComponent<AI_Car>();
		Vector3 before = car1.transform.position;
		float location = car2.carDriver.location;
		Run("wait 1");
		Assert.True(car1.isRunning);
		Assert.NotEqual(before, car1.transform.position);
		// AI_Car_2 moves 10 along its path in one second.
		Assert.Equal(location + 10, car2.carDriver.location, 1);

		// A hit stops the car and sounds its horn; it stays put for 4.5 seconds and is running
		// again within the next second.
		Run("hit AI_Car_1");
		Assert.False(car1.isRunning);
		Assert.Equal("horn", car1.audio.lastOneShot.name);
		before = car1.transform.position;
		Run("wait 4.5");
		Assert.Equal(before, car1.transform.position);
		Run("wait 1");
		Assert.True(car1.isRunning);

		// A hit on Trailer also stops AI_Car_1.
		Run("hit Trailer");
		Assert.False(car1.isRunning);

		// AI_Car_2 has stopped after 30 seconds; entering PathChange_1 puts it on Path_1 and
		// starts it again.
		Run("wait 30");
		Assert.False(car2.isRunning);
		Run("enter PathChange_1 AI_Car_2");
		Assert.Equal("Path_1", car2.carDriver.path.name);
		Assert.True(car2.isRunning);

		// AI_Car_3 starts hidden; AI_Car_1 entering AddCar_1 places it at 50 along Path_3, and a
		// second later it is shown and running.
		Assert.False(car3.gameObject.activeSelf);
		Run("enter AddCar_1 AI_Car_1");
		Assert.Equal(50, car3.carDriver.location, 0);
		Run("wait 1");
		Assert.True(car3.gameObject.activeSelf && car3.isRunning);
		Assert.Equal("Path_3", car3.carDriver.path.name);
	}

	[Fact]
	public void FarObjectsHiddenNearOnesShown()
	{
		Drive("MainCity");
		Run("show Building_1", "show Building_2", "show Trees_1");
		// Near objects show while far ones are hidden, with their colliders off as well.
		Assert.True(Said("  Building_1 [mesh]") && Said("  Building_2 [mesh] (hidden)") && Said("  Tree_1 [mesh] (hidden)"));
		Assert.False(Find("Building_2").collider.enabled);
		// After this drive the trees show with colliders on and Building_1 is hidden.
		Run("drive 0 0 0 -900 0 0", "wait 0.1", "show Trees_1", "show Building_1");
		Assert.True(Said("  Tree_1 [mesh]") && Said("  Tree_2 [mesh]") && Said("  Building_1 [mesh] (hidden)"));
		Assert.True(Find("Trees_1").collider.enabled);
	}
}

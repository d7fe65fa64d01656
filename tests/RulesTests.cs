using System;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on, related cases grouped.</summary>
public class RulesTests : GameTest
{
	static readonly string[] susPanels = { "panelSusHeight", "panelSusSpring", "panelSusDamping", "panelSusCamber" };

	[Fact]
	public void SetupValuesStayWithinBoundsOnTheChosenAxle()
	{
		Host.Start("CarSetupScene");
		Run("wait 1");
		float[] max = { 30, 85, 95, 45 }, min = { 1, 7, 0, -45 }, prefab = { 15, 35, 50, 0 };
		Run("tap button_Rear");
		Assert.Equal(max, Push("Increase", 100));
		Run("tap button_Front");
		Assert.Equal(prefab, Values());
		Assert.Equal(min, Push("Decrease", 100));
		Run("tap button_Rear");
		Assert.Equal(max, Values());
		Assert.Equal(min, Push("Decrease", 100));
		Run("tap button_Front");
		Assert.Equal(min, Values());
		Assert.Equal(max, Push("Increase", 100));

		// Wheels made with negative camber read back signed when the defaults load.
		Get<CarSetupInit>("CarSetupInit").FWDcars[0].transform.Find("WheelFR").localRotation = Quaternion.Euler(0, 0, -3);
		Run("tap button_Reset", "tap button_Front");
		Assert.Equal(3, Values()[3]);
		Assert.Equal(2, Push("Decrease", 1, "panelSusCamber")[3]);
	}

	[Fact]
	public void SetupIsStoredAxleByAxleWithTheCamberNegated()
	{
		Host.Start("CarSetupScene");
		Run("wait 1");
		Push("Increase", 3);
		Push("Increase", 1, "panelSusCamber");
		Run("tap button_Rear");
		Push("Decrease", 5);
		Push("Increase", 7, "panelSusCamber");
		Run("scroll panelGearRatios 0.95", "tap button_Save");

		// Front distance, spring, damper, camber, the same for the rear, the gear ratio; a camber
		// shown as +n turns the wheel to 360 - n and is stored as -n.
		string[] saved = CarSetupData.getCarSettings("Car_Peugeot_207").Split(',');
		Assert.Equal(9, saved.Length);
		Assert.Equal(new[] { 0.18f, 38000, 650, -4, 0.1f, 30000, 250, -2, 0.9f }, Array.ConvertAll(saved, s => (float)Math.Round(float.Parse(s), 2)));
	}

	[Fact]
	public void EachKindOfCarUnlocksOnItsOwnCondition()
	{
		Assert.False(CarSetupData.getLockedCar("Car_Peugeot_207"));
		Assert.False(CarSetupData.getLockedCar("Car_Porsche911_WHITE"));

		// Car_FordFiestaRS: 20 yellow and 5 blue boxes, counted once stored and once each.
		Boxes("Yellow", 20);
		Boxes("Blue", 4);
		CarSetupData.setBoxTaken("Blue", 4);
		CarSetupData.setBoxTaken("Blue", 5);
		Assert.True(CarSetupData.getLockedCar("Car_FordFiestaRS"));
		CarSetupData.setAllBoxCollected();
		Assert.False(CarSetupData.getLockedCar("Car_FordFiestaRS"));
		Assert.True(CarSetupData.getLockedCar("Car_MitsubishiEvo"));

		// Car_yBajaBeetle: 25 green and 20 orange; the other colours do not count.
		Boxes("Yellow", 100);
		Boxes("Blue", 100);
		Boxes("Red", 100);
		Boxes("Green", 25);
		Boxes("Orange", 19);
		Assert.False(CarSetupData.getLockedCar("Car_F1_REDDULL"));
		Assert.True(CarSetupData.getLockedCar("Car_yBajaBeetle"));
		Boxes("Orange", 20);
		Assert.False(CarSetupData.getLockedCar("Car_yBajaBeetle"));
		Assert.True(CarSetupData.getLockedCar("Car_yHummer1"));

		// Car_xEtype: 3000 km in Car_Peugeot_207 and in Car_AstonRapide; boxes do not count.
		CarSetupData.saveCarMiles("Car_Peugeot_207", 3000);
		CarSetupData.saveCarMiles("Car_AstonRapide", 2999.4f);
		Assert.True(CarSetupData.getLockedCar("Car_xEtype"));
		CarSetupData.saveCarMiles("Car_AstonRapide", 3000);
		Assert.False(CarSetupData.getLockedCar("Car_xEtype"));
		Assert.True(CarSetupData.getLockedCar("Car_xGT40"));
		CarSetupData.saveCarMiles("Car_Peugeot_207", 2000);
		Assert.True(CarSetupData.getLockedCar("Car_xEtype"));
	}

	// Takes and stores the boxes 1 to n of a colour, as a drive paused after breaking them.
	static void Boxes(string colour, int n)
	{
		for(int i = 1; i <= n; i++)
			CarSetupData.setBoxTaken(colour, i);
		CarSetupData.setAllBoxCollected();
	}

	[Fact]
	public void LapTimingDropsWrongWayPointsAndKeepsTheBestLap()
	{
		Host.Start("Track_1");
		Run("wait 2");
		Pass("TimerTrigger");

		// Entered from ahead, a point only tells the wrong way.
		Pass("ResetPoint2", 5);
		Pass("ResetPoint3", 0, true);
		Assert.Equal("-wrong way-", Text("NotificationText"));
		Assert.False(Get<ResetPointManager>("ResetPoint3").isTriggered);
		Assert.Same(Find("ResetPoint2").transform, ResetPointManager.resetTransform);
		Lap(5, 2);
		float best = CarSetupData.getTrackLapTime("Car_Peugeot_207", "Track_1");
		Assert.InRange(best, 34, 36);

		// A slower lap keeps the best.
		Lap(6);
		Assert.Equal(best, CarSetupData.getTrackLapTime("Car_Peugeot_207", "Track_1"));
		Assert.Equal(HudGameTimer.getTimerString(best), Text("LapTimeBest"));
	}

	[Fact]
	public void LapTimesShowAsMinutesSecondsAndTenthsWithTheBestOfAllCars()
	{
		Assert.Equal(new[] { "00:00.0", "00:09.0", "01:00.0", "01:15.3", "10:00.5" },
			Array.ConvertAll(new[] { 0f, 9.04f, 59.96f, 75.3f, 600.5f }, HudGameTimer.getTimerString));

		CarSetupData.saveTrackLapTime("Car_Camaro", "Track_1", 80.2f);
		CarSetupData.saveTrackLapTime("Car_yVantage77", "Track_1", 75.3f);
		CarSetupData.saveTrackLapTime("Car_yHummer1", "Track_1", 91f);
		Restart();
		Assert.Equal(75.3f, CarSetupData.getBestTrackLaptime("Track_1"));
		TrackDataLoader loader = Get<TrackDataLoader>("TrackDataLoader");
		Assert.Equal("01:15.3", loader.GetTrackData("Track_1")[3]);
		Assert.Equal("--:--.-", loader.GetTrackData("Track_2")[3]);
	}

	[Fact]
	public void GameProgressParsesOnlyItsVersionAndPrefix()
	{
		Assert.Equal(new[] { "GPv3:0:0", "GPv3:120:0", "GPv3:120:90", "GPv3:120:0" }, Array.ConvertAll(
			new[] { "saved:120:90000", "GPv2:120:90000", "GPv3:120:4:7:90000", "GPv3:120:-90000" }, s => CallsTests.Progress(GameProgress.FromString(s))));
	}

	[Fact]
	public void ControlsChooseTheGearAndSoftenBrakingAtLowSpeed()
	{
		Host.Start("Track_1");
		Run("wait 5");
		CarControl car = Commands.Car();
		Run("press gas", "drive 0 0 -3", "wait 0.1");
		Assert.Equal(new float[] { 1, 1, 0 }, Inputs(car));
		Run("release gas", "drive 0 0 0", "wait 0.1");
		Assert.Equal(new float[] { 0, 0, 0 }, Inputs(car));

		// Below about 30 m/s the brake force drifts to 3 times, 1.9 with the handbrake on.
		Run("drive 0 0 20", "press hbrake", "wait 5");
		Assert.InRange(car.brakeForceFactor, 1.9f, 2f);
	}

	// The gear, throttle and brake the controls give the car.
	static float[] Inputs(CarControl car)
	{
		return new[] { car.gearInput, car.motorInput, car.brakeInput };
	}

	// Taps button_Increase or button_Decrease of each tuning panel (or of those given) n times; the values shown.
	static float[] Push(string way, int n, params string[] panels)
	{
		foreach(string panel in panels.Length > 0 ? panels : susPanels)
			for(int i = 0; i < n; i++)
				Run("tap " + panel + "/button_" + way);
		return Values();
	}

	// The four values the setup screen shows (a "-0" reads as 0).
	static float[] Values()
	{
		return Array.ConvertAll(susPanels, p => float.Parse(Text(p + "/Value")));
	}
}

using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The cars, tracks and progress: the current selection in statics, and per car setups, km
/// driven, lap times, boxes taken and unlocks saved with PlayerPrefs.
/// </summary>
public static class CarSetupData
{
	// In the order of CarSetupInit.GetCarObject.
	public static string[] CarNames = {
		"Car_Peugeot_207", "Car_FordFiestaRS",
		"Car_Camaro", "Car_Porsche911_RWD", "Car_FerrariCalifornia", "Car_AMG_SLS", "Car_AstonRapide",
		"Car_Mercedes_CLK", "Car_F1_HRT", "Car_F1_REDDULL", "Car_Porsche911_WHITE",
		"Car_MitsubishiEvo", "Car_SubaruWRX", "Car_Porsche911_AWD", "Car_Aventador",
		"Car_xAgera", "Car_xGTR", "Car_xPorsche964", "Car_xGT40", "Car_xEtype",
		"Car_yBajaBeetle", "Car_yHummer1", "Car_yMaximusTruck", "Car_yVantage77"
	};

	public static string selectedCar = "Car_Peugeot_207";
	public static string selectedTrack = "MainCity";
	public static int selectedFollowCam = 0;
	// Km driven by the selected car; the HUD adds to it while driving.
	public static float carTotalMiles = 0;
	public static bool isTunneling = false;

	// Highlight of the selected list entry and of the others.
	public static Color colorYellow = new Color(1f, 0.92f, 0.016f);
	public static Color colorGrey = new Color(0.5f, 0.5f, 0.5f);

	// Boxes taken in this drive as "colour_index"; stored by setAllBoxCollected.
	private static List<string> boxesThisDrive = new List<string>();

	public static string getCarSettings(string car) {
		return PlayerPrefs.GetString("CarSettings_" + car, "NONE");
	}

	public static void saveCarSettings(string car, string settings) {
		PlayerPrefs.SetString("CarSettings_" + car, settings);
	}

	public static float getCarMiles(string car) {
		return PlayerPrefs.GetFloat("CarMiles_" + car, 0);
	}

	public static void saveCarMiles(string car, float km) {
		PlayerPrefs.SetFloat("CarMiles_" + car, km);
	}

	public static float convertKmToMiles(float km) {
		return km * 0.621371f;
	}

	// PositiveInfinity when the car has no lap on that track.
	public static float getTrackLapTime(string car, string track) {
		return PlayerPrefs.GetFloat("LapTime_" + car + "_" + track, float.PositiveInfinity);
	}

	public static void saveTrackLapTime(string car, string track, float time) {
		PlayerPrefs.SetFloat("LapTime_" + car + "_" + track, time);
	}

	// Best lap of all cars on the track, PositiveInfinity when there is none.
	public static float getBestTrackLaptime(string track) {
		float best = float.PositiveInfinity;
		foreach(string car in CarNames) {
			float time = getTrackLapTime(car, track);
			if(time < best)
				best = time;
		}
		return best;
	}

	public static string getLastSelectedCar() {
		selectedCar = PlayerPrefs.GetString("LastSelectedCar", "Car_Peugeot_207");
		return selectedCar;
	}

	public static void saveLastSelectedCar() {
		PlayerPrefs.SetString("LastSelectedCar", selectedCar);
	}

	public static string getLastCity() {
		return PlayerPrefs.GetString("LastCity", "MainCity");
	}

	public static void saveLastCity(string city) {
		PlayerPrefs.SetString("LastCity", city);
	}

	public static Vector3 getLastResetPoint() {
		return new Vector3(PlayerPrefs.GetFloat("LastResetPointX", 0), PlayerPrefs.GetFloat("LastResetPointY", 0), PlayerPrefs.GetFloat("LastResetPointZ", 0));
	}

	public static void saveLastResetPoint(Vector3 point) {
		PlayerPrefs.SetFloat("LastResetPointX", point.x);
		PlayerPrefs.SetFloat("LastResetPointY", point.y);
		PlayerPrefs.SetFloat("LastResetPointZ", point.z);
	}

	public static float getLastResetRotation() {
		return PlayerPrefs.GetFloat("LastResetRotation", 0);
	}

	public static void saveLastResetRotation(float yAngle) {
		PlayerPrefs.SetFloat("LastResetRotation", yAngle);
	}

	// Also loads selectedFollowCam, which the pause panel reads.
	public static int getCarCamera() {
		selectedFollowCam = PlayerPrefs.GetInt("CarCamera", 0);
		return selectedFollowCam;
	}

	public static void saveCarCamera(int mode) {
		PlayerPrefs.SetInt("CarCamera", mode);
	}

	public static float getCarHighJump() {
		return PlayerPrefs.GetFloat("CarHighJump", 0);
	}

	public static void saveCarHighJump(float metres) {
		PlayerPrefs.SetFloat("CarHighJump", metres);
	}

	// Stored boxes of a colour, as "3,7,12".
	static string[] storedBoxes(string colour) {
		string boxes = PlayerPrefs.GetString("Boxes_" + colour.ToLower(), "");
		return boxes.Length == 0 ? new string[0] : boxes.Split(',');
	}

	public static bool getBoxTaken(string colour, int index) {
		return boxesThisDrive.Contains(colour.ToLower() + "_" + index) || Array.IndexOf(storedBoxes(colour), index.ToString()) >= 0;
	}

	public static void setBoxTaken(string colour, int index) {
		string box = colour.ToLower() + "_" + index;
		if(!boxesThisDrive.Contains(box))
			boxesThisDrive.Add(box);
	}

	public static void setAllBoxCollected() {
		foreach(string box in boxesThisDrive) {
			string[] toks = box.Split('_');
			string[] stored = storedBoxes(toks[0]);
			if(Array.IndexOf(stored, toks[1]) < 0) {
				PlayerPrefs.SetString("Boxes_" + toks[0], stored.Length == 0 ? toks[1] : string.Join(",", stored) + "," + toks[1]);
			}
		}
	}

	// "Yellow", "Blue", "Red", "Green" or "Orange".
	public static int getTotalBoxes(string colour) {
		return storedBoxes(colour).Length;
	}

	// The Twitter car's unlock.
	public static void unlockCar(string car) {
		PlayerPrefs.SetInt("CarUnlocked_" + car, 1);
	}

	public static bool unlockCarBoxCheck(string car) {
		if(IsBonusCar2(car)) {
			int[] offroad = CarOffroadUnlockData.GetOffroadCarUnlockCondition(car);
			return getTotalBoxes("Green") >= offroad[0] && getTotalBoxes("Orange") >= offroad[1];
		}
		int[] condition = CarUnlockData.GetCarUnlockCondition(car);
		return getTotalBoxes("Yellow") >= condition[0] && getTotalBoxes("Blue") >= condition[1] && getTotalBoxes("Red") >= condition[2];
	}

	// True when both cars named for this bonus car have no km left to drive.
	public static bool unlockCarMilageCheck(string car) {
		CarMilageData milage = BonusCarUnlockData.GetCarUnlockCondition(car);
		return milage.remainingKm[0] == 0 && milage.remainingKm[1] == 0;
	}

	public static bool IsBonusCar1(string car) {
		return car.Equals("Car_xAgera") || car.Equals("Car_xGTR") || car.Equals("Car_xPorsche964") || car.Equals("Car_xGT40") || car.Equals("Car_xEtype");
	}

	public static bool IsBonusCar2(string car) {
		return car.Equals("Car_yBajaBeetle") || car.Equals("Car_yHummer1") || car.Equals("Car_yMaximusTruck") || car.Equals("Car_yVantage77");
	}

	public static bool getLockedCar(string car) {
		if(PlayerPrefs.GetInt("CarUnlocked_" + car, 0) == 1)
			return false;
		if(IsBonusCar1(car))
			return !unlockCarMilageCheck(car);
		return !unlockCarBoxCheck(car);
	}
}

using UnityEngine;

/// <summary>
/// The game's settings: language, speed unit, game mode, sound, music, steering and the pause
/// flag, kept in statics and saved with PlayerPrefs.
/// </summary>
public static class GameDataScript
{
	public static string selectedLanguage = "english";
	public static string selectedUnit = "kph";
	public static string selectedGameMode = "freeDrive";
	public static bool isGamePaused = false;

	// Sound and music are read before anything loads them (the settings buttons, the traffic), so
	// each loads itself from the saved value on first use.
	private static bool soundLoaded = false;
	private static bool soundOn = true;
	private static bool musicLoaded = false;
	private static bool musicOn = true;

	public static bool isSoundOn {
		get { return loadOnce("isSoundOn", ref soundLoaded, ref soundOn); }
		set {
			soundOn = value;
			soundLoaded = true;
		}
	}

	public static bool isMusicOn {
		get { return loadOnce("isMusicOn", ref musicLoaded, ref musicOn); }
		set {
			musicOn = value;
			musicLoaded = true;
		}
	}

	// The saved setting under key (1 on, 0 off), read on first use.
	static bool loadOnce(string key, ref bool loaded, ref bool value) {
		if(!loaded) {
			value = PlayerPrefs.GetInt(key, 1) == 1;
			loaded = true;
		}
		return value;
	}

	public static string getSelectedlanguage() {
		return PlayerPrefs.GetString("selectedLanguage", "english");
	}

	public static void setSelectedlanguage(string language) {
		selectedLanguage = language;
		PlayerPrefs.SetString("selectedLanguage", language);
	}

	public static string getSelectedUnit() {
		selectedUnit = PlayerPrefs.GetString("selectedUnit", "kph");
		return selectedUnit;
	}

	public static void setSelectedUnit(string unit) {
		selectedUnit = unit;
		PlayerPrefs.SetString("selectedUnit", unit);
	}

	public static bool getSoundsSetting() {
		isSoundOn = PlayerPrefs.GetInt("isSoundOn", 1) == 1;
		return isSoundOn;
	}

	// 0 turns sound off, 1 turns it on.
	public static void setSoundsSetting(int value) {
		isSoundOn = value == 1;
		PlayerPrefs.SetInt("isSoundOn", value);
	}

	public static void setMusicSetting(int value) {
		isMusicOn = value == 1;
		PlayerPrefs.SetInt("isMusicOn", value);
	}

	// "button" or "tilt".
	public static string getSteeringControl() {
		return PlayerPrefs.GetString("steeringControl", "button");
	}

	public static void setSteeringControl(string control) {
		PlayerPrefs.SetString("steeringControl", control);
	}

	// Set only by a no-ads purchase; ads show until then.
	public static bool getNoAdsFlag() {
		return PlayerPrefs.GetInt("noAds", 0) == 1;
	}

	public static void SavePlayerPrefsCommit() {
		PlayerPrefs.Save();
	}
}

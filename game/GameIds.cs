/// <summary>
/// Achievement and leaderboard ids of the games service, made readable from the car and track
/// names, and the mileage steps that unlock the mileage achievements.
/// </summary>
public static class GameIds
{
	public const string LB_HighJump = "lb_highest_jump";
	public const string LB_Track_1 = "lb_laptime_Track_1";
	public const string LB_Track_2 = "lb_laptime_Track_2";
	public const string LB_Track_3 = "lb_laptime_Track_3";
	public const string LB_Track_4 = "lb_laptime_Track_4";

	// Km in the selected car for the mileage achievements.
	public const float MilageStep1 = 100f;
	public const float MilageStep2 = 1000f;
	public const float MilageStep3 = 5000f;
	public const float MilageStep4 = 10000f;
	// Km in one car for its 15K achievement.
	public const float Car15KMilage = 15000f;

	public static string GetAchUnlockCarId(string car)
	{
		return "ach_unlock_" + car;
	}

	public static string GetAchTrackFirstLapId(string track)
	{
		return "ach_first_lap_" + track;
	}

	// The highest step reached, string.Empty below the first.
	public static string GetAchAnyMilageId(float km)
	{
		if (km >= MilageStep4)
			return "ach_milage_" + MilageStep4 + "km";
		else if (km >= MilageStep3)
			return "ach_milage_" + MilageStep3 + "km";
		else if (km >= MilageStep2)
			return "ach_milage_" + MilageStep2 + "km";
		else if (km >= MilageStep1)
			return "ach_milage_" + MilageStep1 + "km";
		return string.Empty;
	}

	public static string GetAchCar15KMilageId(string car, float km)
	{
		if (km >= Car15KMilage)
			return "ach_15k_milage_" + car;
		return string.Empty;
	}

	// The lap time leaderboard of a track, string.Empty for a place without one.
	public static string GetLeaderboardTrackId(string track)
	{
		if (track.Equals("Track_1"))
			return LB_Track_1;
		else if (track.Equals("Track_2"))
			return LB_Track_2;
		else if (track.Equals("Track_3"))
			return LB_Track_3;
		else if (track.Equals("Track_4"))
			return LB_Track_4;
		return string.Empty;
	}
}

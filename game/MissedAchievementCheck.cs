/*
 * On the Track_4 scene, unlocks the track's first-lap achievement if a best lap time is already
 * stored. A PositiveInfinity time means no lap has been recorded.
 */
using UnityEngine;

public class MissedAchievementCheck : MonoBehaviour
{
    void Start ()
	{	
		if (Application.loadedLevelName.Equals("Track_4"))
		{
			float laptime = CarSetupData.getBestTrackLaptime("Track_4");

			if (laptime != float.PositiveInfinity)
			{
				GameManager.Instance.UnlockAchievement (GameIds.GetAchTrackFirstLapId(Application.loadedLevelName));
				Debug.Log("UnlockAchievement Track_4");
			}
		}
    }

    void Update ()
	{
    }
}

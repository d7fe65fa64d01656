/*
 * Shows the running lap time and the best lap for the selected car and track. Update advances the
 * clock only while the static isTimeTickin is true, and Start clears it. ResetTime restarts the
 * clock. If the lap just finished beats the stored best and the track was not cut, ResetTime saves
 * it, notifies the player, posts it to the leaderboard and may unlock the first-lap achievement.
 */
using UnityEngine;

public class HudGameTimer : MonoBehaviour 
{
	public tk2dTextMesh timerText;
	public tk2dTextMesh lapTimeBest;
	
	private float elapsedTime;
	
	private float startTime;
	
	private float bestTime;
	
	private TextGameNotification notification;
	
	public static bool isTimeTickin = false;
	
	// Use this for initialization
	
	void Awake()
	{
		// Throws if the scene has no NotificationText object with a TextGameNotification.
		notification = GameObject.Find("NotificationText").GetComponent<TextGameNotification> ();
	}
	
	void Start () 
	{
		Debug.Log("CarSetupData.selectedCar "+ CarSetupData.selectedCar);
		
		
		UpdateBestTime();
		
		elapsedTime = 0;
		
		isTimeTickin = false;
		
		if (GameDataScript.selectedGameMode.Equals ("freeDrive"))
		{
			// Free-drive mode hides all of the timer's visuals.
			renderer.enabled = false;
			timerText.gameObject.SetActive(false);
			lapTimeBest.gameObject.SetActive(false);
		}
		
		CarSetupData.selectedTrack = Application.loadedLevelName;
	}
	
	void OnEnabled()
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{	
		if(isTimeTickin)
		{
			// Measured from startTime, which ResetTime sets.
			elapsedTime = Time.time - startTime;
			
			timerText.text = getTimerString(elapsedTime);
		}
	}
	
	public void UpdateBestTime() 
	{
		// in free mode, selected track should not mainCity
		
		if (CarSetupData.selectedTrack.Equals ("MainCity"))
		{
			// MainCity is replaced by the loaded scene name before the lookup.
			CarSetupData.selectedTrack = Application.loadedLevelName;
		}
		
		bestTime = CarSetupData.getTrackLapTime (CarSetupData.selectedCar, CarSetupData.selectedTrack);
		
		// PositiveInfinity means no lap has been recorded, so the label is left unchanged.
		if(bestTime != float.PositiveInfinity)
		{
			lapTimeBest.text = getTimerString(bestTime);
		}
    }
	
	public void ResetTime(bool isTrackCut)
	{
		startTime = Time.time;
		
		UpdateBestTime();
		// elapsedTime still holds the finished lap here, because Update has not run since the
		// restart. A zero value, as on the first crossing, skips the record.
		if(elapsedTime>0)
		{
			if (bestTime > elapsedTime && !isTrackCut)
			{
				// An infinite best means this is the first lap ever on this track.
				if (bestTime == float.PositiveInfinity && !Application.loadedLevelName.Equals("MainCity"))
				{
					GameManager.Instance.UnlockAchievement(GameIds.GetAchTrackFirstLapId(Application.loadedLevelName));
				}

				bestTime = elapsedTime;
				CarSetupData.saveTrackLapTime(CarSetupData.selectedCar, CarSetupData.selectedTrack, bestTime);
				lapTimeBest.text = getTimerString(bestTime);
				notification.Notify("new personal best", 5f, Color.green);
				GameManager.Instance.PostToLeaderboardTrackTime(CarSetupData.selectedTrack, bestTime);
			}
		}
	}
	
	public static string getTimerString(float timerSec)
	{
		// Rounded to tenths first, so 59.96 s shows "01:00.0", not "00:60.0".
		timerSec = Mathf.RoundToInt(timerSec * 10) / 10f;
		int mins = (int)(timerSec/60);

		// Seconds past the whole minutes: 125.34 rounds to 125.3, giving 2 minutes, 5.3 seconds
		// and "02:05.3".
		float remainSec = ((timerSec/60)-mins)*60;

		string timerString = mins.ToString("00") + ":" + remainSec.ToString("00.0");
		
		return timerString;
	}

	public void SetRedColor()
	{
		timerText.color = Color.red;
	}
	
	public void SetNormalColor()
	{
		timerText.color = Color.black;
	}
}

using UnityEngine;
using GooglePlayGames;

/// <summary>
/// Signs in to Play Games on first use, then unlocks achievements, posts the high jump and lap
/// times to their leaderboards and opens the service's views. Needs no object in the scene.
/// </summary>
public class GameManager
{
	private static GameManager sInstance = null;

	private bool mAuthenticated = false;

	public static GameManager Instance {
		get {
			if (sInstance == null)
				sInstance = new GameManager();
			return sInstance;
		}
	}

	private GameManager()
	{
		PlayGamesPlatform.Activate();
		Authenticate();
	}

	public void Authenticate()
	{
		PlayGamesPlatform.Instance.Authenticate((bool success) => {
			mAuthenticated = success;
			Debug.Log("Play Games sign-in: " + success);
		});
	}

	public void UnlockAchievement(string achId)
	{
		if (!mAuthenticated)
			return;
		PlayGamesPlatform.Instance.ReportProgress(achId, 100.0, null);
	}

	// The board shows metres with two decimals, so the score is in centimetres.
	public void PostToLeaderboardHighJump(string board, float metres)
	{
		if (!mAuthenticated)
			return;
		PlayGamesPlatform.Instance.ReportScore(Mathf.RoundToInt(metres * 100f), board, null);
	}

	// Time boards take milliseconds.
	public void PostToLeaderboardTrackTime(string track, float seconds)
	{
		string board = GameIds.GetLeaderboardTrackId(track);
		if (!mAuthenticated || board.Equals(string.Empty))
			return;
		PlayGamesPlatform.Instance.ReportScore(Mathf.RoundToInt(seconds * 1000f), board, null);
	}

	public void ShowAchievementsUI()
	{
		PlayGamesPlatform.Instance.ShowAchievementsUI();
	}

	public void ShowAllLeaderboardUI()
	{
		PlayGamesPlatform.Instance.ShowLeaderboardUI();
	}

	public void ShowLeaderboardUI(string track)
	{
		PlayGamesPlatform.Instance.ShowLeaderboardUI(GameIds.GetLeaderboardTrackId(track));
	}
}

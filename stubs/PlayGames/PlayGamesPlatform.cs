// Stand-in for Google Play Games (GooglePlayGames.PlayGamesPlatform), a sign-in service: signs in without credentials, keeps unlocked achievements and posted scores in memory and Says each, and each view opened.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		// What reached the service, for the host's tests.
		public static List<string> UnlockedAchievements = new List<string>();
		public static Dictionary<string, long> PostedScores = new Dictionary<string, long>();
		public static List<string> OpenedViews = new List<string>();

		static PlayGamesPlatform instance;
		bool authenticated;

		public static PlayGamesPlatform Instance {
			get {
				if (instance == null)
					instance = new PlayGamesPlatform();
				return instance;
			}
		}

		public static PlayGamesPlatform Activate()
		{
			return Instance;
		}

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			if (callback != null)
				callback(true);
		}

		// 100 unlocks; an achievement already unlocked stays as it is.
		public void ReportProgress(string achievementId, double progress, Action<bool> callback)
		{
			if (progress >= 100.0 && !UnlockedAchievements.Contains(achievementId))
			{
				UnlockedAchievements.Add(achievementId);
				Host.Say("[achievement] " + achievementId);
			}
			if (callback != null)
				callback(authenticated);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			PostedScores[board] = score;
			Host.Say("[score] " + board + " " + score);
			if (callback != null)
				callback(authenticated);
		}

		public void ShowAchievementsUI()
		{
			ShowView("achievements");
		}

		public void ShowLeaderboardUI()
		{
			ShowView("leaderboards");
		}

		public void ShowLeaderboardUI(string board)
		{
			ShowView(board);
		}

		void ShowView(string name)
		{
			OpenedViews.Add(name);
			Host.Say("[view] " + name);
		}
	}
}

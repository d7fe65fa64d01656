// Stand-in for Google Play Games (GooglePlayGames.PlayGamesPlatform), a sign-in service: signs in without credentials, keeps unlocked achievements in memory, and Says each unlock, posted score and view opened.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		// The achievements unlocked so far.
		public static List<string> UnlockedAchievements = new List<string>();

		static PlayGamesPlatform instance;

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
			callback(true);
		}

		// 100 unlocks; an achievement already unlocked stays as it is. The game passes no callback.
		public void ReportProgress(string achievementId, double progress, Action<bool> callback)
		{
			if (progress >= 100.0 && !UnlockedAchievements.Contains(achievementId))
			{
				UnlockedAchievements.Add(achievementId);
				Host.Say("[achievement] " + achievementId);
			}
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			Host.Say("[score] " + board + " " + score);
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
			Host.Say("[view] " + name);
		}
	}
}

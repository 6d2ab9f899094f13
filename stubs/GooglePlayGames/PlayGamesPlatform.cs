// Stand-in for Google Play Games sign-in (a sign-in service, not rebuilt): Authenticate signs the
// local player in at once, reports are kept in memory and answer true, and the board and the
// achievements are printed instead of shown.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

		public bool authenticated { get; private set; }
		public ILocalUser localUser => this;

		public static void Activate()
		{
			if (!(Social.Active is PlayGamesPlatform))
				Social.Active = new PlayGamesPlatform();
		}

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			scores[board] = score;
			callback(true);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			achievements[achievementID] = progress;
			callback(true);
		}

		public void ShowAchievementsUI() =>
			Debug.Log("Achievements: " + string.Join(", ", achievements.Select(a => a.Key + " " + a.Value + "%")));

		public void ShowLeaderboardUI(string board) =>
			Debug.Log("Leaderboard " + board + ": " + (scores.TryGetValue(board, out var score) ? score.ToString() : "no score"));
	}
}

namespace GooglePlayGames.BasicApi
{
	// MasterPlayer only names this namespace; this type makes it exist.
	public static class BasicApi { }
}

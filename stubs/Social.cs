// Stand-in for Unity's Social API, the games service: keeps what was reported and prints it when shown.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Social
	{
		static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		static readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			scores[board] = Math.Max(score, scores.GetValueOrDefault(board));
			callback(true);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			achievements[achievementID] = progress;
			callback(true);
		}

		/// <summary>
		/// Prints the kept scores to the console, where Unity opens the platform's leaderboard UI.
		/// </summary>
		public static void ShowLeaderboardUI() { Console.WriteLine("Leaderboard: " + string.Join(", ", scores.Select(s => s.Key + " " + s.Value))); }
		public static void ShowAchievementsUI() { Console.WriteLine("Achievements: " + string.Join(", ", achievements.Select(a => a.Key + " " + a.Value + "%"))); }
	}
}

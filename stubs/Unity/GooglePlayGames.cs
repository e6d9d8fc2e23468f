// Stand-in for the Google Play Games plug-in (not rebuilt): Activate routes UnityEngine.Social to
// it, sign-in always succeeds, the best score is kept per board and the board is printed.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();
		public readonly Dictionary<string, long> scores = new Dictionary<string, long>();

		public bool authenticated { get; private set; }

		public ILocalUser localUser
		{
			get { return this; }
		}

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!scores.TryGetValue(board, out long best) || score > best)
			{
				scores[board] = score;
			}
			callback(true);
		}

		public void ShowLeaderboardUI()
		{
			foreach (KeyValuePair<string, long> board in scores)
			{
				Debug.Log("Leaderboard " + board.Key + ": you " + board.Value);
			}
		}
	}
}

// Plain stand-in for the Google Play Games plug-in: no sign-in service is reached. Activate makes it
// the Social platform; the player signs in as a local stand-in user, and scores are kept in memory.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		class LocalUser : ILocalUser
		{
			public bool authenticated { get; private set; }
			public void Authenticate(Action<bool> callback) { authenticated = true; callback(true); }
		}

		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
		public static PlayGamesPlatform Activate() { Social.Active = Instance; return Instance; }

		/// <summary>The best score reported to each leaderboard.</summary>
		public readonly Dictionary<string, long> leaderboards = new Dictionary<string, long>();
		public ILocalUser localUser { get; } = new LocalUser();

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			bool ok = localUser.authenticated;
			if (ok && (!leaderboards.TryGetValue(board, out long best) || score > best)) leaderboards[board] = score;
			callback(ok);
		}

		public void ShowLeaderboardUI()
		{
			foreach (var board in leaderboards) Debug.Log("[Play Games stand-in] leaderboard " + board.Key + ": " + board.Value);
		}
	}
}

// savePoints and slotScript import these namespaces; nothing in them is called.
namespace GooglePlayGames.BasicApi { public static class BasicApiNamespace { } }
namespace GooglePlayGames.BasicApi.Multiplayer { public static class MultiplayerNamespace { } }

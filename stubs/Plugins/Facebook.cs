// Plain stand-in for the Facebook SDK: no sign-in service is reached. Init and Login succeed for a
// local stand-in user, "/me" answers that user, and a feed post is kept in memory.
using UnityEngine;

namespace Facebook
{
	public enum HttpMethod { GET, POST }

	public class FBResult
	{
		public string Text { get; set; }
		public string Error { get; set; }
	}

	public delegate void InitDelegate();
	public delegate void FacebookDelegate(FBResult result);

	public static class FB
	{
		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn { get; private set; }

		public static void Init(InitDelegate onInitComplete) { IsInitialized = true; onInitComplete(); }

		public static void Login(string scope, FacebookDelegate callback)
		{
			IsLoggedIn = IsInitialized;
			callback(new FBResult { Error = IsLoggedIn ? null : "FB.Init was not called", Text = "" });
		}

		public static void API(string query, HttpMethod method, FacebookDelegate callback)
		{
			bool me = IsLoggedIn && query.StartsWith("/me");
			callback(me ? new FBResult { Text = "{\"name\":\"stand-in player\"}" } : new FBResult { Error = "not logged in or unknown query" });
		}

		public static void Feed(string linkCaption, FacebookDelegate callback)
		{
			if (IsLoggedIn) Debug.Log("[Facebook stand-in] posted to the feed: " + linkCaption);
			callback(new FBResult { Error = IsLoggedIn ? null : "not logged in", Text = "" });
		}
	}
}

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
		static bool initialized, loggedIn;

		public static void Init(InitDelegate onInitComplete) { initialized = true; onInitComplete(); }

		public static void Login(string scope, FacebookDelegate callback)
		{
			loggedIn = initialized;
			callback(new FBResult { Error = loggedIn ? null : "FB.Init was not called", Text = "" });
		}

		public static void API(string query, HttpMethod method, FacebookDelegate callback)
		{
			bool me = loggedIn && query.StartsWith("/me");
			callback(me ? new FBResult { Text = "{\"name\":\"stand-in player\"}" } : new FBResult { Error = "not logged in or unknown query" });
		}

		public static void Feed(string linkCaption, FacebookDelegate callback)
		{
			if (loggedIn) Debug.Log("[Facebook stand-in] posted to the feed: " + linkCaption);
			callback(new FBResult { Error = loggedIn ? null : "not logged in", Text = "" });
		}
	}
}

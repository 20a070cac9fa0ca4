using UnityEngine;
using Facebook;
using GooglePlayGames;

/// <summary>
/// Shares the best score: to the Google Play Games leaderboard, the Facebook feed and Twitter.
/// </summary>
public class socialMediaManager : MonoBehaviour {

	public static string leaderboardId = "bestScoreLeaderboard";

	/// <summary>
	/// Signs in, then reports savePoints.highestScore and shows the leaderboard.
	/// </summary>
	public static void connectSubmitShowScore(){
		PlayGamesPlatform.Activate();
		Social.localUser.Authenticate((bool success) => {
			if(!success){
				print("Google Play sign in failed");
				return;
			}
			Social.ReportScore(savePoints.highestScore, leaderboardId, (bool reported) => {
				print("score " + savePoints.highestScore + " reported: " + reported);
				Social.ShowLeaderboardUI();
			});
		});
	}

	/// <summary>
	/// Inits the SDK, logs the player in, loads the user and posts the best score to the feed.
	/// </summary>
	public static void ConnectInitAUthLoaduserPostFb(){
		FB.Init(() => {
			FB.Login("publish_actions", (FBResult login) => {
				if(login.Error != null){
					print("Facebook login failed: " + login.Error);
					return;
				}
				FB.API("/me?fields=name", HttpMethod.GET, (FBResult user) => {
					print("Facebook user " + user.Text);
					FB.Feed("My best score is " + savePoints.highestScore, (FBResult post) => {
						print(post.Error == null ? "posted to Facebook" : "Facebook post failed: " + post.Error);
					});
				});
			});
		});
	}

	/// <summary>
	/// Opens the tweet page with the best score in its text.
	/// </summary>
	public static void ShareToTwitter(){
		string text = "My best score is " + savePoints.highestScore;
		Application.OpenURL("https://twitter.com/intent/tweet?text=" + WWW.EscapeURL(text));
	}
}

/*
 * Builds the example's scenes through Scenes and Host, clicks the buttons that lead between them
 * and runs game time, then checks loaded scenes, saved scores, sound state, ads and the lines
 * logged for sharing and buying. BuildScene adds the sound sprite setter and the ad manager
 * whenever MenuScene is built. Tests that set owned products, the audio pause, the current level
 * or the reload flag restore them in finally blocks, because those statics would otherwise leak
 * into later tests.
 */
using System;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

/// <summary>The loading screen, the menu, the intro page and the buttons that lead between scenes,
/// share the best score, mute the sound and buy.</summary>
public class MenuTests : GameTest
{
	/// <summary>
	/// Product ids for the level-five unlock and the ad remover, marked owned or not through
	/// SetOwnedForTest.
	/// </summary>
	const string Level5 = "com.garvoria.monkeyvsbanana.product1", AdRemover = "com.garvoria.monkeyvsbanana.product3";
	static AndroidInventory Inventory => SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory;

	/// <summary>
	/// Filled by BuildScene only when MenuScene is built; otherwise they stay null.
	/// </summary>
	audioBtnSpriteSetter soundSprite;
	GoogleMobileAdsDemoScript ads;

	/// <summary>The example's scenes, with MenuScene's sound sprite setter and ad manager added.</summary>
	void BuildScene(string level)
	{
		// The shared scene is built first and the extras are added only for MenuScene.
		Scenes.Build(level);
		if (level != "MenuScene") return;
		soundSprite = Scenes.Add<audioBtnSpriteSetter>("soundSprite");
		soundSprite.btn = Scenes.Btn("soundBtn", 900, 440);
		soundSprite.mute = new Sprite { name = "mute" };
		soundSprite.unMute = new Sprite { name = "unMute" };
		ads = Scenes.Add<GoogleMobileAdsDemoScript>("adManager");
		ads.showFullScreenbannerAutomatically = true;
	}

	/// <summary>A scene's camera and slotScript, for the buttons bound to it.</summary>
	static slotScript SlotScene()
	{
		// Each call adds a camera on a panelManager object and returns a new slotScript whose
		// methods the buttons are bound to.
		Scenes.Camera(Scenes.Add<panelManager>("panelManager"));
		return Scenes.Add<slotScript>("slotScript");
	}

	static Button Bound(UnityAction call)
	{
		// A button at the origin whose click runs the given action.
		Button b = Scenes.Btn("button", 0, 0);
		b.onClick.AddListener(call);
		return b;
	}

	[Fact]
	public void TheLoadingBarFillsInThreeSecondsThenTheMenuShowsTheBestScoreTheSoundSpriteAndAnAd()
	{
		savePoints.gotThisPoint(2, 7000);
		// The static best is cleared after saving, so the 7000 on the menu has to come from the
		// saved points.
		savePoints.highestScore = 0;
		Host.sceneBuilder = BuildScene;
		progressBar bar = Scenes.Add<progressBar>("loadingBar");
		bar.pb = Scenes.Add<Slider>("slider");
		Host.Frame(dt);
		Assert.Same(bar.gameObject, progressBar.pm.gameObject);
		// The bar reads 0.4 at 1.5 seconds and 0.8 at 2.5 seconds, with no scene loaded yet;
		// MenuScene is expected by 3.1 seconds.
		Host.Run(1.5f);
		Assert.Equal(0.4f, bar.pb.value, 3);
		Host.Run(1f);
		Assert.Equal(0.8f, bar.pb.value, 3);
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(0.6f);
		Assert.Equal("MenuScene", Application.loadedLevelName);
		Assert.Equal("7000", Scenes.menu.scoreText.text);
		Assert.Equal("unMute", soundSprite.btn.image.sprite.name);
		Assert.Contains("HandleInterstitialOpened event received", log.ToString());
	}

	[Fact]
	public void WithTheAdRemoverOwnedNeitherTheMutedMenuNorARoundAsksForAnAd()
	{
		// Ad remover owned and sound paused; both are restored in finally.
		Inventory.SetOwnedForTest(AdRemover, true);
		AudioListener.pause = true;
		try
		{
			Host.sceneBuilder = BuildScene;
			Host.LoadLevel("MenuScene");
			Frames(2);
			// With the ad remover owned the menu's ad manager is expected to be gone, and the
			// sound button to show the mute sprite.
			Assert.False(ads);
			Assert.Equal("mute", soundSprite.btn.image.sprite.name);

			StartLevelOne();
			// A round is likewise expected to have no ad manager and to log no interstitial.
			Assert.False(Scenes.round.score.adManager);
			Assert.DoesNotContain("HandleInterstitial", log.ToString());
		}
		finally
		{
			Inventory.SetOwnedForTest(AdRemover, false);
			AudioListener.pause = false;
		}
	}

	[Fact]
	public void TheIntroPageCountsTheSecondsAndOpensLevelSelectionAtSkipOn()
	{
		introPageTimer intro = Scenes.Add<introPageTimer>("introTimer");
		intro.timerText = Scenes.Label("timer");
		intro.skipOn = 3;
		// At 2.5 seconds the timer shows 2, so whole seconds are counted, and the next scene loads
		// only once skipOn, 3, has passed.
		Host.Run(2.5f);
		Assert.Equal("2", intro.timerText.text);
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(1f);
		Assert.Equal("levelSelectionScene", Application.loadedLevelName);
	}

	[Fact]
	public void EachNavigationButtonLoadsItsScene()
	{
		// Each entry pairs a scene name with a way to get its handler from a new slotScript; the
		// isReady entry also sets the current level to 7, which finally restores to 1.
		var buttons = new (string scene, Func<slotScript, UnityAction> bind)[]
		{
			("levelSelectionScene", s => s.loadLevelSelectionScene), ("settingsScene", s => s.loadSettingsScene),
			("creditScene", s => s.loadcreditScene), ("helpScene", s => s.loadhelpScene),
			("readMeScene", s => s.loadreadMeScene), ("LbTestScene", s => s.loadLbTest),
			("BillingImplementationExample", s => s.loadIapTest), ("resultScene", s => slotScript.loadResultScene),
			("isReady", s => () => slotScript.loadIsReadyScene(7)),
		};
		try
		{
			foreach (var (scene, bind) in buttons)
			{
				// A new slot scene is built for each button, after the previous button's scene has
				// loaded.
				Host.Click(Bound(bind(SlotScene())));
				Host.Frame(dt);
				Assert.Equal(scene, Application.loadedLevelName);
			}
			Assert.Equal(7, questionManger.currentLevelNo);
		}
		finally { questionManger.currentLevelNo = 1; }
	}

	[Fact]
	public void TheRoundsButtonsReplayQuitAndGoToTheMenuSavingTheScoreOnlyFromARound()
	{
		try
		{
			StartLevelOne();
			Round first = Scenes.round;
			// Replay should load a new Round for the same level and set the reload flag, which
			// finally clears.
			Host.Click(first.againBtn);
			Frames(2);
			Round round = Scenes.round;
			Assert.NotSame(first, round);
			Assert.Equal(1, savePoints.currentLevel);
			Assert.True(slotScript.isReloadedlevel);
			Assert.Equal(2440, round.score.gameStartUpNotifier.transform.position.x);

			Host.Click(round.quitBtn);
			// Quitting only sets Host's quit flag.
			Assert.True(Host.quitRequested);

			// Going to the menu from a round is expected to save 1200 for level one.
			Scoremanager.Score = 1200;
			Host.Click(round.menuBtn);
			Host.Frame(dt);
			Assert.Equal("MenuScene", Application.loadedLevelName);
			Assert.Equal(1200, savePoints.getSavedPointForLevel(1));

			// The slot scene's menu button is expected not to save, so 3000 never replaces the
			// 1200.
			Scoremanager.Score = 3000;
			Host.Click(Bound(SlotScene().loadMenuScene));
			Host.Frame(dt);
			Assert.Equal(1200, savePoints.getSavedPointForLevel(1));
		}
		finally { slotScript.isReloadedlevel = false; }
	}

	[Fact]
	public void TheSoundButtonMutesAndUnmutesAllSoundAndSwapsItsSprite()
	{
		StartLevelOne();
		Button sound = Scenes.round.soundBtn;
		try
		{
			// Each click flips the pause, sets the volume to 0 or 1 and swaps the sprite; finally
			// restores sound for later tests.
			Host.Click(sound);
			Assert.True(AudioListener.pause);
			Assert.Equal(0, AudioListener.volume);
			Assert.Equal("mute", sound.image.sprite.name);
			Host.Click(sound);
			Assert.False(AudioListener.pause);
			Assert.Equal(1, AudioListener.volume);
			Assert.Equal("unMute", sound.image.sprite.name);
		}
		finally
		{
			AudioListener.pause = false;
			AudioListener.volume = 1;
		}
	}

	[Fact]
	public void SharingButtonsCarryTheBestScoreAndTheRateButtonOpensTheStore()
	{
		savePoints.gotThisPoint(3, 6500);
		savePoints.gotThisPoint(1, 200);
		var boards = PlayGamesPlatform.Instance.leaderboards;
		// The leaderboard entry is removed first, so the 6500 found afterwards must come from
		// these presses.
		boards.Remove(socialMediaManager.leaderboardId);
		slotScript slots = SlotScene();
		// Level three's 6500 outranks level one's 200, so every share, post and tweet should carry
		// 6500.
		foreach (UnityAction press in new UnityAction[] { slots.GPconnectSubmitShowScore, slots.FBConnectInitAUthLoaduserPostFb, slots.TWShareToTwitter, slots.openUrlToRateApp })
			Host.Click(Bound(press));
		Host.Frame(dt);

		Assert.Equal(6500, boards[socialMediaManager.leaderboardId]);
		string text = log.ToString();
		Assert.Contains("[Play Games stand-in] leaderboard bestScoreLeaderboard: 6500", text);
		Assert.Contains("Facebook user {\"name\":\"stand-in player\"}", text);
		Assert.Contains("[Facebook stand-in] posted to the feed: My best score is 6500", text);
		Assert.Contains("Application.OpenURL https://twitter.com/intent/tweet?text=My+best+score+is+6500", text);
		Assert.Contains("Application.OpenURL https://play.google.com/store/apps/details?id=", text);
	}

	[Fact]
	public void EveryPurchaseIsAnsweredUnpaidAndOnlyOwningLevelFiveOpensIt()
	{
		try
		{
			purcahseScript shop = Scenes.Add<purcahseScript>("shop");
			foreach (UnityAction buy in new UnityAction[] { shop.AddCoinPack1, shop.AddCoinPack2, shop.AddCoinPack3, shop.Boost })
				Host.Click(Bound(buy));
			Load("levelSelectionScene");
			levelBtnUnlocker buttons = Scenes.levelSelection;
			// The ad remover button's x is kept to check that an unpaid purchase leaves it where
			// it was.
			Vector3 adRemoverAt = buttons.adRemoverPurchasebtn.transform.position;
			// Unpaid, level five stays locked with no sprite and none of these clicks leaves the
			// level selection.
			Host.Click(buttons.levBtn5);
			Host.Click(buttons.levBtn6);
			Host.Click(buttons.adRemoverPurchasebtn);
			Frames(2);
			Assert.Equal("levelSelectionScene", Application.loadedLevelName);
			Assert.Null(buttons.levBtn5.image.sprite);
			Assert.Equal(adRemoverAt.x, buttons.adRemoverPurchasebtn.transform.position.x);
			// Each of these seven products should be logged as a purchase that was not paid.
			foreach (string id in new[] { "item1id", "abc1", "currency_muffin", "muffins_1000", Level5, "com.garvoria.monkeyvsbanana.product2", AdRemover })
				Assert.Contains("[billing stand-in] purchase of " + id + ": not paid", log.ToString());

			// Once level five is owned, its button shows sprite 5 and a click loads playScene at
			// level 5; finally marks it unowned again.
			Inventory.SetOwnedForTest(Level5, true);
			Load("levelSelectionScene");
			buttons = Scenes.levelSelection;
			Assert.Equal("5", buttons.levBtn5.image.sprite.name);
			Host.Click(buttons.levBtn5);
			Frames(1);
			Assert.Equal("playScene", Application.loadedLevelName);
			Assert.Equal(5, savePoints.currentLevel);
		}
		finally { Inventory.SetOwnedForTest(Level5, false); }
	}
}

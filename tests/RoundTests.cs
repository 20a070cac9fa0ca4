/*
 * Tests that play a round of the tap game from level one, using the shared static state in
 * Scoremanager, savePoints and bananaSpawner together with the Host's frames, clicks, taps and
 * collisions. StartLevelOne keeps the scene's Round so that tests can reach its panels and buttons
 * and can tell when a new level has replaced it. Place instantiates a prefab at a point and gives
 * it one frame, and All collects every live component of a type in the scene. Several tests end
 * the round by removing every banana and then check the panels, texts and saved scores.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

/// <summary>A round of the tap game, started from level selection as the player starts it.</summary>
public class RoundTests : GameTest
{
	/// <summary>
	/// Kept from the start of the round, so a later Scenes.round that is not the same object shows
	/// that the level reloaded.
	/// </summary>
	Round round;

	/// <summary>
	/// Hides GameTest.StartLevelOne so that each test also gets the round object.
	/// </summary>
	new void StartLevelOne()
	{
		GameTest.StartLevelOne();
		round = Scenes.round;
	}

	static T Place<T>(T prefab, float x, float y) where T : Component
	{
		T made = (T)Object.Instantiate(prefab);
		made.transform.position = new Vector3(x, y, 0);
		// One frame lets the new object run before the test acts on it.
		Host.Frame(dt);
		return made;
	}

	/// <summary>
	/// Where(b =&gt; b) uses Unity's object-to-bool conversion to drop objects that lack the
	/// component.
	/// </summary>
	static T[] All<T>() where T : Component => Host.SceneObjects().Select(g => g.GetComponent<T>()).Where(b => b).ToArray();

	static void LoseAllBananas()
	{
		foreach (banana b in All<banana>()) Object.Destroy(b.gameObject);
		// The round gets two frames to notice that no bananas are left.
		Frames(2);
	}

	[Fact]
	public void ATapOnAFlyingMonkeyScoresOnce()
	{
		StartLevelOne();
		Player monkey = Place(Prefabs.monkey, 1, 0);
		TapOn(monkey);
		// A monkey that has not started flying scores nothing when tapped.
		Assert.Equal(0, Scoremanager.Score);

		monkey.direction = 3;
		Host.Frame(dt);
		Assert.Equal(2, monkey.animator.GetInteger("AnimState"));
		monkey.SendMessage("startFlying");
		TapOn(monkey);
		TapOn(monkey);
		// Two taps on a flying monkey score 100 only once.
		Assert.Equal(100, Scoremanager.Score);
		Assert.Equal(-1, monkey.animator.GetInteger("AnimState"));
		Assert.Equal("100", round.score.scoreTxt.text);
		Host.Run(5.1f);
		// The monkey is gone after 5.1 seconds, and Unity's null comparison makes it false.
		Assert.False(monkey);
	}

	[Fact]
	public void AMonkeyThatGrabsTheLastBananaEndsTheRoundAndTheScoreIsSavedOnce()
	{
		StartLevelOne();
		banana[] bananas = All<banana>();
		// Level one starts with five bananas, and each one is grabbed by its own monkey.
		Assert.Equal(5, bananas.Length);
		Scoremanager.Score = 700;
		foreach (banana b in bananas)
		{
			Assert.False(Scoremanager.isGameEnded);
			Player monkey = Place(Prefabs.monkey, b.transform.position.x, 0);
			Host.Collide(monkey.gameObject, b.gameObject);
			Host.Frame(dt);
			Assert.True(monkey.isMonekeyGotBanana);
		}
		Frames(1);
		Assert.True(Scoremanager.isGameEndedProcessingDone);
		Assert.Equal(700, savePoints.getSavedPointForLevel(1));
		Scoremanager.Score = 900;
		Frames(3);
		// The score was saved once when the round ended, so the later 900 is not written.
		Assert.Equal(700, savePoints.getSavedPointForLevel(1));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void ATapOnACuteMonkeyOrOnABalloonItLeftEndsTheRound(bool balloon)
	{
		StartLevelOne();
		cuteMonkey cute = Place(Prefabs.cuteMonkey, 1, 0);
		Component target = cute;
		if (balloon)
		{
			ballon b = Place(Prefabs.ballon, -3, 0);
			TapOn(b);
			Assert.False(Scoremanager.isGameEnded);
			// Only a collision exit lets the balloon catch the cute monkey, which is then
			// destroyed. A tap before that does not end the round.
			Host.Collide(b.gameObject, cute.gameObject, "OnCollisionExit");
			Host.Frame(dt);
			Assert.True(b.isCaught);
			Assert.False(cute);
			target = b;
		}
		TapOn(target);
		Frames(1);
		Assert.True(Scoremanager.isGameEndedByCutemonkeyKill);
		Assert.True(Scoremanager.isGameEndedProcessingDone);
		Host.Click(round.againBtn);
		Frames(2);
		// The again button clears the flag set by the earlier tap.
		Assert.False(Scoremanager.isGameEndedByCutemonkeyKill);
	}

	[Fact]
	public void AJumpGrowsTheMonkeysColliderAndTheLandingGivesItsSizeBack()
	{
		StartLevelOne();
		Player monkey = Place(Prefabs.monkey, 1, 0);
		monkey.direction = 3;
		Host.Frame(dt);
		monkey.SendMessage("startFlying");
		// While flying, the box collider grows to 1.6 × 1.2 × 1, and landing sets it back to one.
		Assert.Equal(new Vector3(1.6f, 1.2f, 1), monkey.GetComponent<BoxCollider>().size);
		Host.Collide(monkey.gameObject, round.land);
		Assert.False(monkey.isFlying);
		Assert.Equal(Vector3.one, monkey.GetComponent<BoxCollider>().size);
	}

	[Fact]
	public void NoMoreBalloonsThanTheSpawnersMaximumFlyAtOnce()
	{
		StartLevelOne();
		Host.Run(10, dt);
		ballon[] first = All<ballon>();
		// After 10 seconds two balloons fly, and 20 seconds later those are gone and two new ones
		// have replaced them.
		Assert.Equal(2, first.Length);
		Host.Run(20, dt);
		Assert.All(first, b => Assert.False(b));
		Assert.Equal(2, All<ballon>().Length);
	}

	[Fact]
	public void MonkeysKeepComingAfterAPauseThatFallsOnTheSpawnersCheck()
	{
		StartLevelOne();
		while (All<Player>().Length == 0) Host.Frame(dt);
		// The next check is due a second after this spawn: the pause catches it.
		Host.Frame(0.5f);
		Host.Click(round.panels.pauseBtn);
		Host.Frame(0.6f);
		Host.Click(round.resumeBtn);
		Host.Run(2, dt);
		// A second monkey must appear within the two seconds after resuming, so the check that
		// fell in the pause is not lost.
		Assert.Equal(2, All<Player>().Length);
	}

	[Fact]
	public void BonusItemsGiveTheirBonusAndTheNotifierShowsIt()
	{
		StartLevelOne();
		TapOn(Place(Prefabs.extras[1].transform, 1, 0));
		Assert.Equal(500, Scoremanager.Score);
		Assert.Equal("Bonus 500 Score Added", LerpOnSpacebarScript.bonusnotifierTxt.text);
		Host.Run(0.7f);
		// The notifier has risen to y 900 after 0.7 seconds and rests at 1400 with its lerp flag
		// off after another 1.5.
		Assert.Equal(900, LerpOnSpacebarScript.bonusnotifierTxt.transform.position.y, 1);
		Host.Run(1.5f);
		Assert.False(LerpOnSpacebarScript.startLerpingFlag);
		Assert.Equal(1400, LerpOnSpacebarScript.bonusnotifierTxt.transform.position.y, 1);

		TapOn(Place(Prefabs.extras[2].transform, 1, 0));
		// The second extra adds to the ball count, which reaches 31, and the third adds a banana,
		// making 6.
		Assert.Equal(31, Scoremanager.ballCount);

		TapOn(Place(Prefabs.extras[3].transform, 1, 0));
		Host.Frame(dt);
		Assert.Equal(6, bananaSpawner.bananaCount);
		Assert.Equal("Bonus Banana Life Added", LerpOnSpacebarScript.bonusnotifierTxt.text);
	}

	[Fact]
	public void ALossShowsTheLoserPanelWithThePointsStillNeeded()
	{
		StartLevelOne();
		Assert.Equal("Score 4000 to unlock Next level.", round.startUpHint.text);
		Scoremanager.Score = 2500;
		LoseAllBananas();
		Assert.True(Scenes.OnScreen(round.panels.loserPanel));
		Assert.False(Scenes.OnScreen(round.panels.gameOverPanel));
		// Level one needs 4000, so a score of 2500 leaves 4000 - 2500 = 1500 still needed, and the
		// next button stays disabled.
		Assert.Equal("You Need 1500 More To Unlock Next Level", round.score.levelUnlockNotifierTxt4losers.text);
		Assert.Equal("2500", round.score.scoreTxt4losers.text);
		Assert.False(round.score.loadnextlevelBtn.interactable);
	}

	[Fact]
	public void AWinAt4000OpensLevelTwoAndItsNextButtonLoadsIt()
	{
		StartLevelOne();
		// Exactly 4000 is enough to unlock level two.
		Scoremanager.Score = 4000;
		LoseAllBananas();
		Assert.True(Scenes.OnScreen(round.panels.gameOverPanel));
		Assert.Equal("Next level unlocked.Press next Button", round.score.levelUnlockNotifierTxt.text);
		Assert.Equal("4000", round.score.highestScoreTxtOnGameOverPanel.text);
		Host.Click(round.score.loadnextlevelBtn);
		Frames(2);
		Assert.Equal(2, savePoints.currentLevel);
		Assert.NotSame(round, Scenes.round);
	}

	[Fact]
	public void AWinLoadsTheNextLevelAtOnceWhenItWasAlreadyOpen()
	{
		// With a best of 5000 already saved, level two was open before the round, so a win at 4100
		// loads it directly with no panel.
		savePoints.gotThisPoint(1, 5000);
		StartLevelOne();
		Scoremanager.Score = 4100;
		LoseAllBananas();
		Assert.Equal(2, savePoints.currentLevel);
		Assert.Equal("playScene", Application.loadedLevelName);
		Assert.NotSame(round, Scenes.round);
	}

	[Fact]
	public void LevelSelectionOpensLevelsTwoToFourByTheBestOfTheLevelBefore()
	{
		savePoints.gotThisPoint(1, 4000);
		// A best of 4000 on level one opens level two, but 9999 on level two still leaves level
		// three closed, and clicks on three and four stay in the scene.
		savePoints.gotThisPoint(2, 9999);
		Load("levelSelectionScene");
		levelBtnUnlocker buttons = Scenes.levelSelection;
		Assert.Equal("2", buttons.levBtn2.image.sprite.name);
		Assert.Null(buttons.levBtn3.image.sprite);
		Host.Click(buttons.levBtn3);
		Host.Click(buttons.levBtn4);
		Frames(1);
		Assert.Equal("levelSelectionScene", Application.loadedLevelName);
		Host.Click(buttons.levBtn2);
		Frames(1);
		Assert.Equal("playScene", Application.loadedLevelName);
		Assert.Equal(2, savePoints.currentLevel);
	}

	[Fact]
	public void PauseResumeAndEscapeMoveBetweenThePanels()
	{
		StartLevelOne();
		panelManager panels = round.panels;
		Assert.True(Mathf.Abs(831 - panels.pauseBtn.transform.position.x) < 1);
		Host.Click(panels.pauseBtn);
		Frames(1);
		Assert.True(Scenes.OnScreen(panels.pausePanel));
		// Pausing sets Time.timeScale to 0, and resuming sets it back to 1.
		Assert.Equal(0, Time.timeScale);

		// Escape from the pause panel swaps it for the quit panel, and back returns to the panel
		// shown before.
		Host.PressKey("escape");
		Frames(1);
		Assert.True(Scenes.OnScreen(panels.quitePanel));
		Assert.False(Scenes.OnScreen(panels.pausePanel));
		Host.Click(round.backBtn);
		Assert.True(Scenes.OnScreen(panels.pausePanel));
		Assert.False(Scenes.OnScreen(panels.quitePanel));

		Host.Click(round.resumeBtn);
		Frames(1);
		Assert.False(Scenes.OnScreen(panels.pausePanel));
		Assert.Equal(1, Time.timeScale);

		LoseAllBananas();
		Host.PressKey("escape");
		Frames(1);
		Host.Click(round.backBtn);
		// After a loss, escape and back return to the loser panel rather than to pause.
		Assert.True(Scenes.OnScreen(panels.loserPanel));
	}
}

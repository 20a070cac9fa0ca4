/*
 * Tests that drive the quiz through the Host: question files are written to a folder, a local
 * QuizServer serves them as HttpClient's default proxy, and the scenes quizLevels, isReady and
 * playScene are loaded and clicked through. The statics on questionManger, severDataGetter,
 * questionDatabase and progressBar carry state between scenes and tests, so tests clear
 * severDataGetter.data before any download they wait on. The constructor prepares the folder and
 * Dispose stops the server and puts the proxy back. Serve must run before isReady loads, and
 * Download and StartLevel are the two ways a level reaches playScene.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

/// <summary>The quiz: its level grid, the download from the quiz server stand-in, a level and its result.</summary>
public class QuizTests : GameTest
{
	/// <summary>
	/// Read when the test object is built, so that Dispose can restore the process-wide proxy that
	/// Serve replaces; otherwise later tests would send their requests to a stopped server.
	/// </summary>
	readonly IWebProxy proxyBefore = HttpClient.DefaultProxy;
	readonly string questionFolder;
	/// <summary>
	/// Stays null in tests that never call Serve, which is why Dispose calls Stop through ?.
	/// </summary>
	QuizServer server;

	public QuizTests()
	{
		// dataFolder comes from GameTest, so each test's question files sit under that test's data
		// folder.
		questionFolder = Path.Combine(dataFolder, "questions");
		Directory.CreateDirectory(questionFolder);
		Scenes.quiz = true;
	}

	public override void Dispose()
	{
		server?.Stop();
		HttpClient.DefaultProxy = proxyBefore;
		base.Dispose();
	}

	/// <summary>Six lines a question; the answer line says 2.</summary>
	static string Questions(int count) =>
		string.Concat(Enumerable.Range(0, count).Select(i => $"Question {i}\nA{i}\nB{i}\nC{i}\nD{i}\n2\n"));

	/// <summary>Starts the server stand-in on a free loopback port with this level's file; the game's
	/// requests reach it as their proxy.</summary>
	void Serve(int level, string questions)
	{
		// The file is named level<n>.txt after the level number, for example level3.txt for
		// Serve(3, ...), and the server serves from this folder.
		File.WriteAllText(Path.Combine(questionFolder, "level" + level + ".txt"), questions);
		server = new QuizServer(questionFolder);
		// Port 0 is passed to Start and its return value becomes the proxy's port, so every
		// request the game makes through HttpClient reaches this loopback server whatever host it
		// names.
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + server.Start(0));
		// Set after the server starts so that the isReady scene asks for this level's file.
		questionManger.currentLevelNo = level;
	}

	/// <summary>Short frames, so that the countdown hardly moves, until the download has an answer.</summary>
	static void WaitForDownload()
	{
		// Each pass runs a 1 ms frame and then sleeps 2 ms of wall time, so the countdown barely
		// moves while the download runs. The loop also needs at least three frames and stops after
		// 15 real seconds.
		for (DateTime until = DateTime.Now.AddSeconds(15); severDataGetter.data == null || Host.frameCount < 3; Thread.Sleep(2))
		{
			// Fails the test instead of letting the loop hang when the server never answers.
			Assert.True(DateTime.Now < until, "no answer from the quiz server");
			Host.Frame(0.001f);
		}
	}

	/// <summary>isReady for this level, as a click in the level grid opens it, until its quiz level is loaded.</summary>
	static questionManger Download(int level)
	{
		// Clears the previous answer, or WaitForDownload would return at once on data left from an
		// earlier download.
		severDataGetter.data = null;
		questionManger.currentLevelNo = level;
		Load("isReady");
		WaitForDownload();
		// 3.1 seconds of play takes the countdown past its end once the download has finished, and
		// the next assertion expects playScene by then.
		Host.Run(3.1f);
		Assert.Equal("playScene", Application.loadedLevelName);
		return QuizScenes.level.questions;
	}

	void StartLevel(int questions)
	{
		string file = Path.Combine(questionFolder, "level.txt");
		File.WriteAllText(file, Questions(questions));
		// Fills the question list straight from the file without any download, before playScene
		// reads it.
		questionDatabase.LoadFileFrom(file);
		Load("playScene");
	}

	static void Pick(Button option)
	{
		// One second of frames at step dt passes before each click, and the scoring tests count
		// these seconds in the time bonus.
		Host.Run(1, dt);
		Host.Click(option);
	}

	[Fact]
	public void TheDownloadIsParsedAndALastIncompleteGroupDropped()
	{
		severDataGetter.data = null;
		// Two whole six-line groups and a third with only three lines, so the parse must keep only
		// two questions.
		Serve(3, Questions(2) + "Question 2\nA2\nB2\n");
		Load("isReady");
		WaitForDownload();
		Assert.True(severDataGetter.isProcessingDone);
		Assert.Equal(new[] { "Question 0", "Question 1" }, questionDatabase.questionDetails.Select(q => q.question));
		Assert.Equal(new[] { "A1", "B1", "C1", "D1" }, questionDatabase.questionDetails[1].options);
		// The answer line "2" becomes correctAnswerIndex 2.
		Assert.Equal(2, questionDatabase.questionDetails[1].correctAnswerIndex);
	}

	[Fact]
	public void ALevelPlayedAgainOrAfterAnotherStartsFromItsOwnQuestionsWithNoEarlierPick()
	{
		// Written before Serve starts, so the same server also has a second level whose questions
		// start "Level 2".
		File.WriteAllText(Path.Combine(questionFolder, "level2.txt"), Questions(10).Replace("Question", "Level 2"));
		Serve(1, Questions(10));
		questionManger q = Download(1);
		// Each question is answered wrong with op1 and then right with op2.
		for (int n = 0; n < 10; n++)
		{
			Pick(q.op1);
			Pick(q.op2);
		}
		// Reloading playScene replays level 1. The test expects op1 to be shown again, so no pick
		// is carried over, and one right pick to score "6 / 0".
		Load("playScene");
		q = QuizScenes.level.questions;
		Assert.True(QuizLevel.Shown(q.op1));
		Pick(q.op2);
		Assert.Equal("6 / 0", q.scorePanel.text);

		q = Download(2);
		// The level 2 download replaces the list rather than adding to it, so the count stays 10.
		Assert.Equal(10, questionDatabase.questionDetails.Count);
		Assert.All(q.questionDetailsList, x => Assert.StartsWith("Level 2", x.question));
		Assert.All(new[] { q.op1, q.op2, q.op3, q.op4 }, o => Assert.True(QuizLevel.Shown(o)));
	}

	[Fact]
	public void ALevelTheServerLacksLeavesTheCountdownWaiting()
	{
		severDataGetter.data = null;
		Serve(1, Questions(10));
		// The server has only level1.txt, so level 7 gets a 404 answer.
		questionManger.currentLevelNo = 7;
		Load("isReady");
		WaitForDownload();
		Host.Run(3.2f);
		Assert.StartsWith("404", severDataGetter.data);
		// The countdown has run out after 3.2 seconds but stays on "Loading..." and the scene does
		// not change.
		Assert.Equal("Loading...", QuizScenes.countdown.guiText.text);
		Assert.Equal("isReady", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void TheCountdownLoadsTheLevelWhetherTheDownloadEndsBeforeOrAfterIt(bool downloadFirst)
	{
		severDataGetter.data = null;
		Serve(1, Questions(10));
		Host.sceneBuilder = Scenes.Build;
		Host.LoadLevel("isReady");
		questionDatabase download = UnityEngine.Object.FindObjectOfType<questionDatabase>();
		// A disabled questionDatabase does not download, so the false case has the countdown end
		// before any answer arrives.
		download.enabled = downloadFirst;
		if (downloadFirst) WaitForDownload();
		Host.Run(3.1f);
		Assert.Equal(downloadFirst ? "playScene" : "isReady", Application.loadedLevelName);
		if (downloadFirst) return;
		// The countdown has finished and now waits. Once the download is enabled, one frame after
		// the answer loads playScene.
		Assert.True(countDownTimer.iswaiting);
		Host.Run(1);
		Assert.Equal("Loading...", QuizScenes.countdown.guiText.text);
		download.enabled = true;
		WaitForDownload();
		Host.Frame(dt);
		Assert.Equal("playScene", Application.loadedLevelName);
	}

	[Fact]
	public void AnswersAreScoredByAttemptWithATimeBonusAndWickets()
	{
		StartLevel(10);
		questionManger q = QuizScenes.level.questions;
		Pick(q.op2);
		// A right answer on the first pick gives 6 answer points, a time bonus of 5 and a wicket
		// bonus of 10.
		Assert.Equal((6, 5, 10), (questionManger.totalEarnedAnswerPointFromCurrentLevel, questionManger.totalEarnedTimeBonusFromCurrentLevel, questionManger.totalEarnedWicketBonusFromCurrentLevel));
		Assert.Equal("Question 2", q.qustionNoPanel.text);

		Pick(q.op1);
		Assert.False(QuizLevel.Shown(q.op1));
		// A wrong pick hides that option and blanks its label.
		Assert.Equal("", q.op1.GetComponentInChildren<Text>().text);
		Host.Run(7, dt);
		Pick(q.op2);
		Assert.Equal(10, questionManger.totalEarnedAnswerPointFromCurrentLevel);
		// After the wrong pick plus 7 and 1 seconds, the right pick adds 4 answer points (6 to 10)
		// but only 2 of time bonus.
		Assert.Equal(5 + 2, questionManger.totalEarnedTimeBonusFromCurrentLevel);

		Pick(q.op3);
		Pick(q.op4);
		// Two wrong picks on question 3 move on to question 4 and the panel reads "10 / 1".
		Assert.Equal("10 / 1", q.scorePanel.text);
		Assert.Equal("Question 4", q.qustionNoPanel.text);
		Assert.Equal(20 + 7 + 10, questionManger.totalPointFromCurrentLevel);

		Host.Click(q.prevBtn);
		Assert.Equal("Question 3", q.qustionNoPanel.text);
		Assert.Equal(q.questionDetailsList[2].options[1], q.correctanswerDisplay.text);
		Host.Click(q.nextBtn);
		Assert.Equal("Question 4", q.qustionNoPanel.text);
		Assert.True(QuizLevel.Shown(q.op1));
	}

	[Theory]
	[InlineData(2, 3)]
	[InlineData(4, 4)]
	public void AFinishedLevelKeepsItsStarsOnlyWhenHigherAndShowsTheResult(int starsBefore, int starsAfter)
	{
		progressBar.levelsStars[0] = starsBefore;
		// The file has 12 questions but the level asks 10, and they must be distinct.
		StartLevel(12);
		questionManger q = QuizScenes.level.questions;
		Vector3 hidden = q.submitBtn.transform.position;
		// Wrong then right on each question gives 10 × 4 = 40 answer points, 10 × 5 = 50 time
		// bonus, 10 × 10 = 100 wicket bonus and 190 in total.
		for (int n = 0; n < 10; n++)
		{
			Pick(q.op1);
			Pick(q.op2);
		}
		Assert.Equal(10, q.questionDetailsList.Select(x => x.question).Distinct().Count());
		// Stars are only raised: 2 becomes 3, while 4 stays 4 because the level earned no more
		// than that.
		Assert.Equal(starsAfter, progressBar.levelsStars[0]);
		// The submit button starts off where it was placed at load and moves once the level is
		// finished.
		Assert.NotEqual(hidden, q.submitBtn.transform.position);
		Host.Click(q.submitBtn);
		Frames(2);
		resultShow result = QuizScenes.result;
		Assert.Equal(new[] { "Earned Points - 40", "Timer Bonus - 50", "Wicket Bonus - 100", "Total Points - 190", "Level Stars - " + starsAfter },
			new[] { result.earnedPointPanel, result.timerBonusPanel, result.wicketPanel, result.totalPointPanel, result.starPanel }.Select(t => t.text));
	}

	[Fact]
	public void TheLevelGridOpensLevelsAfterAStarredOneAndLoadsIsReady()
	{
		progressBar.levelsStars[0] = 2;
		Load("quizLevels");
		Button[] slots = QuizScenes.grid.GetComponentsInChildren<Button>();
		// The grid holds 50 slots. Slot index 4 starts a new row, with x back at -336 and y 180
		// lower than slot 3.
		Assert.Equal(50, slots.Length);
		Assert.Equal(new Vector3(264, 200, 0), slots[3].transform.localPosition);
		Assert.Equal(new Vector3(-336, 20, 0), slots[4].transform.localPosition);
		Assert.Equal("50", slots[49].GetComponentInChildren<Text>().text);
		Assert.Equal("2", slots[0].GetComponentsInChildren<Image>().First(i => i.name == "starDisplayImg").sprite.name);
		// Level 3 is still locked, so clicking it leaves the grid loaded, while level 2 opens
		// because level 1 has stars.
		Host.Click(slots[2]);
		Host.Frame(dt);
		Assert.Equal("quizLevels", Application.loadedLevelName);
		Host.Click(slots[1]);
		Host.Frame(dt);
		Assert.Equal("isReady", Application.loadedLevelName);
		Assert.Equal(2, questionManger.currentLevelNo);
	}

	[Fact]
	public void TheLoadersReadSixLinesAQuestionFromAFileOrTheResourceAtTheIndex()
	{
		string file = Path.Combine(questionFolder, "file.txt");
		File.WriteAllText(file, Questions(2));
		Assert.True(questionDatabase.LoadFileFrom(file));
		Assert.Equal(new[] { "Question 0", "Question 1" }, questionDatabase.questionDetails.Select(q => q.question));
		Assert.Equal(new[] { "A0", "B0", "C0", "D0" }, questionDatabase.questionDetails[0].options);
		Assert.Equal(2, questionDatabase.questionDetails[0].correctAnswerIndex);

		// The questions' resources, read when no push tool has loaded them.
		string resources = Path.Combine(dataFolder, "Resources"), questions = Path.Combine(resources, "questions");
		Directory.CreateDirectory(questions);
		File.WriteAllText(Path.Combine(questions, "level1.txt"), Questions(1));
		File.WriteAllText(Path.Combine(questions, "level2.txt"), Questions(1).Replace("Question", "Level 2"));
		Host.resourceRoots.Add(resources);
		// Index 1 reads level2.txt, the file one past the index. The try/finally removes the extra
		// root even when loading throws.
		try { questionDatabase.loadQuestionDatabase(1); }
		finally { Host.resourceRoots.Remove(resources); }
		Assert.Equal("Level 2 0", Assert.Single(questionDatabase.questionDetails).question);
		Assert.Equal(2, questionDatabase.questionDetails[0].correctAnswerIndex);
	}
}

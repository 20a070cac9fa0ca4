using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

// The scripts keep their state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh engine for each test: an empty scene, its own PlayerPrefs folder, and the log captured.</summary>
public abstract class GameTest : IDisposable
{
	protected const float dt = 1f / 30;
	protected readonly string dataFolder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	protected readonly StringWriter log = new StringWriter();

	protected GameTest()
	{
		Host.Reset();
		Host.log = log;
		Host.SetPersistentDataPath(dataFolder);
		savePoints.highestScore = 0;
		savePoints.currentLevel = 0;
		bananaSpawner.bananaCount = monkeySpawner.monkeyCount = cuteMonkeySpawner.cuteMonkeyCount = 0;
		AudioListener.pause = false;
		Scenes.quiz = false;
		questionManger.currentLevelNo = 1;
		questionDatabase.questionDetails.Clear();
		// The loaders' line count is shared and carried over; their callers set it back before a new file.
		typeof(questionDatabase).GetField("lineCounter", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
		severDataGetter.isProcessingDone = countDownTimer.iswaiting = false;
		Array.Clear(progressBar.levelsStars);
	}

	/// <summary>Builds the scenes that the code loads as the example does, starting from this one.</summary>
	protected static void Load(string level)
	{
		Host.sceneBuilder = Scenes.Build;
		Host.LoadLevel(level);
		Host.Frame(dt);
	}

	/// <summary>Level 1, clicked on the level selection as the player starts it.</summary>
	protected static void StartLevelOne()
	{
		Load("levelSelectionScene");
		Host.Click(Scenes.levelSelection.levBtn1);
		Frames(2);
	}

	protected static void Frames(int count) { for (int i = 0; i < count; i++) Host.Frame(dt); }

	/// <summary>A tap on the screen point where an object stands.</summary>
	protected static void TapOn(Component target)
	{
		Host.Tap(Camera.main.WorldToScreenPoint(target.transform.position));
		Host.Frame(dt);
	}

	public virtual void Dispose()
	{
		Host.sceneBuilder = null;
		Host.LoadLevel("");
		if (Directory.Exists(dataFolder)) Directory.Delete(dataFolder, true);
		Assert.Empty(Host.exceptions);
	}
}

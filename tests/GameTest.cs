using System;
using System.IO;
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
	}

	/// <summary>Builds the scenes that the code loads as the example does, starting from this one.</summary>
	protected static void Load(string level)
	{
		Host.sceneBuilder = Scenes.Build;
		Host.LoadLevel(level);
		Host.Frame(dt);
	}

	protected static void Frames(int count) { for (int i = 0; i < count; i++) Host.Frame(dt); }

	/// <summary>A tap on the screen point where an object stands.</summary>
	protected static void TapOn(Component target)
	{
		Host.Tap(Camera.main.WorldToScreenPoint(target.transform.position));
		Host.Frame(dt);
	}

	public void Dispose()
	{
		Host.sceneBuilder = null;
		Host.LoadLevel("");
		if (Directory.Exists(dataFolder)) Directory.Delete(dataFolder, true);
		Assert.Empty(Host.exceptions);
	}
}

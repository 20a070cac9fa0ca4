using System;
using System.IO;
using UnityEngine.StandIn;
using Xunit;

// The scripts keep their state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh engine for each test: an empty scene, its own PlayerPrefs folder, and the log captured.</summary>
public abstract class GameTest : IDisposable
{
	protected readonly string dataFolder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	protected readonly StringWriter log = new StringWriter();

	protected GameTest()
	{
		Host.Reset();
		Host.log = log;
		Host.SetPersistentDataPath(dataFolder);
		savePoints.highestScore = 0;
		savePoints.currentLevel = 0;
	}

	public void Dispose()
	{
		if (Directory.Exists(dataFolder)) Directory.Delete(dataFolder, true);
	}
}

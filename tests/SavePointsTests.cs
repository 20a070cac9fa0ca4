/*
 * Checks that each level keeps its best score through a reload of the persistent data path until
 * resetAllScore clears it.
 */
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class SavePointsTests : GameTest
{
	[Fact]
	public void KeepsEachLevelsBestAcrossAReloadUntilReset()
	{
		savePoints.gotThisPoint(1, 300);
		savePoints.gotThisPoint(1, 200);
		savePoints.gotThisPoint(2, -5);
		Host.SetPersistentDataPath(dataFolder);
		savePoints.loadLastTimeSaves();
		// The slice covers levels 1 to 3: 300 is kept over the later 200, -5 is stored as given,
		// and -1 marks a level never played.
		Assert.Equal(new[] { 300, -5, -1 }, savePoints.levelsPoints[1..4]);

		savePoints.gotThisPoint(2, 900);
		Host.SetPersistentDataPath(dataFolder);
		Assert.Equal(900, savePoints.getSavedPointForLevel(2));
		Assert.Equal(900, savePoints.highestScore);

		savePoints.resetAllScore();
		Host.SetPersistentDataPath(dataFolder);
		for (int level = 1; level <= savePoints.totalLevelNo; level++)
			Assert.Equal(-1, savePoints.getSavedPointForLevel(level));
		savePoints.gotThisPoint(1, 0);
		// Level 1's score is stored in PlayerPrefs under the key "1".
		Assert.Equal(0, PlayerPrefs.GetInt("1"));
	}
}

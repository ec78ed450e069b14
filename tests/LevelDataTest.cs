/*
 * Writes saved progress straight into PlayerPrefs, then checks what LevelData and Ego derive from
 * it for a game of six levels.
 */
using UnityEngine;
using Xunit;

public class LevelDataTest : EngineTest {
	void Init (string levels, int reachLevel) {
		PlayerPrefs.SetString ("levels", levels);
		PlayerPrefs.SetInt ("reachLevel", reachLevel);
		new GameObject ("MainControl").AddComponent<MainControl> ().totalLevel = 6;
		// Runs after the prefs and the MainControl are in place, so that it sees them.
		LevelData.Init ();
	}

	[Fact]
	public void SavedProgressGivesStarsAndChapterStates () {
		Init ("1_3|2_2", 3);
		// Adds up the stars of every saved level: 3 + 2 = 5.
		Assert.Equal (5, LevelData.TotalStar);
		Assert.Equal (2, LevelData.GetLevelData (2).star);
		Assert.Equal (3, LevelData.ReachLevel);
		Assert.Equal (EgoTool.BitAdd (EgoTool.BitAdd (0, ChapterState.Opened), ChapterState.StarEnough), LevelData.GetChapterState (1));
		Assert.Equal (EgoTool.BitAdd (0, ChapterState.Opened), LevelData.GetChapterState (2));
		Assert.Equal (ChapterState.NotOpened, LevelData.GetChapterState (3));
		Assert.Equal (ChapterState.NotOpened, LevelData.GetChapterState (4));
		Assert.Equal ("1-2", LevelData.GetLevelTitle (2));
		Assert.Equal ("90", LevelData.GetLevelConfig (5, "time"));
	}

	[Fact]
	public void LevelsOpenWhenReachedInAnOpenChapterWithStarsEnough () {
		Init ("1_3|2_3|3_3", 7);
		Assert.True (Ego.IsLevelOpened (2));
		Assert.True (Ego.IsLevelOpened (4));
		Assert.False (Ego.IsLevelOpened (7));
		// The second case starts from a fresh engine, and Init then overwrites both saved keys.
		Engine.Reset (dataPath);
		Init ("1_1", 2);
		Assert.True (Ego.IsLevelOpened (2));
		// Level 3 stays closed even in chapter 1, because the reached level is only 2.
		Assert.False (Ego.IsLevelOpened (3));
		Assert.False (Ego.IsLevelOpened (4));
	}
}

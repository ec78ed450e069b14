/*
 * Plays level 1, and briefly 1-2, through the GameTest helpers. It checks the HUD, touch movement,
 * pickups, the timer, checkpoints, lives, the result screen, pause and saved progress. Each fact
 * starts from the fresh engine that EngineTest sets up, so no fact depends on another.
 */
using UnityEngine;
using Xunit;

public class LevelTest : GameTest {
	[Fact]
	public void EnteringALevelMakesItReadyAndALockedOneIsIgnored () {
		Boot ();
		Enter (1);
		// Levels play in scene 2; the menu is scene 1.
		Assert.Equal (2, Engine.LoadedLevel);
		Assert.Equal ("1-1", Text ("Game/Title"));
		Assert.Equal ("60", Text ("Game/Time/Label"));
		Assert.Equal ("0/3", Text ("Game/Coins"));
		Assert.Equal (new[]{ "jewel_off", "jewel_off" }, Children ("Game/Jewels"));
		Assert.Equal (new[]{ "heart", "heart", "heart" }, Children ("Game/Health"));
		Assert.NotNull (Find ("Game/Touch"));
		Assert.Same (Find ("Level/Player"), Ego.CameraFollow.target);
		Engine.Wait (0.5f);
		// Half a second lets the follow camera settle near the player's start.
		Assert.InRange (Camera.main.transform.position.x, -2, 2);
		Engine.Send ("Game/Pause", "Show");
		Engine.Send ("PauseWindow", "GoToMainScene");
		Engine.Send ("Main/Levels", "Show");
		// Level 3 is still locked on fresh progress, so this request loads nothing and the window
		// stays open.
		Engine.Send ("LevelSelectWindow/Levels/03-LevelItem", "OnEnterLevel");
		Engine.Wait (0.1f);
		Assert.Null (Find ("Level"));
		Assert.NotNull (Find ("LevelSelectWindow"));
		Engine.Send ("LevelSelectWindow/Levels/01-LevelItem", "OnEnterLevel");
		Engine.Wait (0.1f);
		Assert.NotNull (Find ("Level/Player"));
		Assert.Null (Find ("LevelSelectWindow"));
		// Losing focus in the middle of a level also opens the pause window.
		Engine.Send ("MainControl", "OnApplicationPause");
		Assert.NotNull (Find ("PauseWindow"));
	}

	[Fact]
	public void TouchMovesFacesStopsJumpsAndFallingKills () {
		Boot ();
		Enter (1);
		Engine.Send ("Game/Touch", "MoveLeft");
		Engine.Wait (0.04f);
		Assert.Equal (-3, Velocity ().x);
		// The player faces left by flipping its x scale.
		Assert.Equal (-1, Find ("Level/Player").transform.localScale.x);
		Engine.Send ("Game/Touch", "MoveRight");
		Engine.Send ("Game/Touch", "Jump");
		Engine.Wait (0.04f);
		Assert.Equal (new Vector2 (3, 8), Velocity ());
		Assert.Equal (1, Find ("Level/Player").transform.localScale.x);
		Engine.Send ("Game/Touch", "MoveStop");
		Engine.Wait (0.1f);
		// Stopping slows the player over several frames rather than at once, so after 0.1 s the
		// speed lies between zero and the full 3.
		Assert.InRange (Velocity ().x, 0.5f, 2.9f);
		Die ();
		Assert.True (Printed ("[audio] fall"));
		// Hearts go off starting from the last one.
		Assert.Equal (new[]{ "heart", "heart", "heart_off" }, Children ("Game/Health"));
	}

	[Fact]
	public void CoinsAndJewelsAreCollectedAndCounted () {
		Boot ();
		Enter (1);
		Engine.Hit ("Level/Player", "Level/Food/Coin1");
		Assert.Null (Find ("Level/Food/Coin1"));
		Assert.Equal ("1/3", Text ("Game/Coins"));
		Assert.True (Find ("Game/CoinIcon").GetComponent<UISprite> ().alpha < 0.5f);
		Engine.Hit ("Level/Player", "Level/Food/Coin2");
		Engine.Hit ("Level/Player", "Level/Food/Coin3");
		// The count turns yellow once all three coins are in.
		Assert.Equal (Color.yellow, Find ("Game/Coins").GetComponent<UILabel> ().color);
		Engine.Hit ("Level/Player", "Level/Food/Jewel1");
		Engine.Wait (0.02f);
		Assert.Equal (new[]{ "jewel", "jewel_off" }, Children ("Game/Jewels"));
		Assert.True (Printed ("[audio] jewel 1"));
	}

	[Fact]
	public void TimerCountsWarnsAndHidesAtZero () {
		Boot ();
		Enter (1);
		Engine.Wait (2);
		Assert.Equal ("58", Text ("Game/Time/Label"));
		Engine.Wait (38);
		Assert.Equal ("20", Text ("Game/Time/Label"));
		// At 20 seconds left the label is red, and one second later it is white again.
		Assert.Equal (Color.red, Find ("Game/Time/Label").GetComponent<UILabel> ().color);
		Engine.Wait (1);
		Assert.Equal (Color.white, Find ("Game/Time/Label").GetComponent<UILabel> ().color);
		Engine.Wait (19);
		// When the clock reaches zero, the whole timer object is removed.
		Assert.Null (Find ("Game/Time"));
	}

	[Fact]
	public void CheckpointReplayRestoresWhatWasCollectedSinceIt () {
		Boot ();
		Enter (1);
		Engine.Hit ("Level/Player", "Level/Food/Coin1");
		Engine.Hit ("Level/Player", "Level/CheckPoint1");
		Assert.True (Printed ("[audio] checkpoint 1"));
		Engine.Hit ("Level/Player", "Level/Food/Coin2");
		Die ();
		// The extra second covers the respawn after the fall.
		Engine.Wait (1);
		// Coin1 was taken before the checkpoint and stays counted; Coin2 was taken after it, so it
		// is put back and no longer counted.
		Assert.Equal ("1/3", Text ("Game/Coins"));
		Assert.NotNull (Find ("Level/Food/Coin2"));
		Assert.Null (Find ("Level/Food/Coin1"));
		// The player comes back at the checkpoint's place.
		Assert.Equal (new Vector3 (15, 0.5f, 0), Find ("Level/Player").transform.position);
		Engine.Hit ("Level/Player", "Level/CheckPoint2");
		// Reaching the next checkpoint dims the old one to half alpha.
		Assert.Equal (0.5f, Find ("Level/CheckPoint1").GetComponent<SpriteRenderer> ().color.a);
	}

	[Fact]
	public void LivesRunOutIntoTheReviveWindowAndReviveRefillsThem () {
		Boot ();
		Enter (1);
		Die ();
		Die ();
		Die ();
		Assert.Equal (new[]{ "heart_off", "heart_off", "heart_off" }, Children ("Game/Health"));
		Assert.Equal ("Revive for 20 coins?", Text ("ReviveWindow/Label"));
		Back ();
		// While the revive window is up, Back does not open the pause window.
		Assert.Null (Find ("PauseWindow"));
		Engine.Send ("ReviveWindow", "ClickRevive");
		Engine.Wait (0.02f);
		Assert.Null (Find ("ReviveWindow"));
		Assert.Equal (new[]{ "heart", "heart", "heart" }, Children ("Game/Health"));
		Assert.True (Find ("Level/Player").GetComponent<Player> ().CheckActivate ());
	}

	[Fact]
	public void FinishingSavesStarsShowsTheResultAndGoesOn () {
		Boot ();
		Enter (1);
		foreach (string food in new[]{ "Coin1", "Coin2", "Coin3", "Jewel1", "Jewel2" }) {
			Engine.Hit ("Level/Player", "Level/Food/" + food);
		}
		// 2.1 s of play makes the result time read 00:00:02.
		Engine.Wait (2.1f);
		Engine.Hit ("Level/Player", "Level/Goal");
		Engine.Wait (3);
		Assert.Equal ("3/3", Text ("Result/Coins"));
		Assert.Equal ("00:00:02", Text ("Result/Time"));
		Assert.Equal (new[]{ "star", "star", "star" }, Children ("Result/Stars"));
		// Full coins and both jewels save three stars for level 1, and level 2 becomes the reached
		// level.
		Assert.Equal ("1_3", PlayerPrefs.GetString ("levels"));
		Assert.Equal (2, PlayerPrefs.GetInt ("reachLevel"));
		Engine.Send ("Result", "OnNextBtn");
		Engine.Wait (0.1f);
		Assert.Equal ("1-2", Text ("Game/Title"));
		Engine.Hit ("Level/Player", "Level/Goal");
		Engine.Wait (0.2f);
		// Finishing 1-2 with nothing taken leaves both jewels off.
		Assert.Equal (new[]{ "jewel_off", "jewel_off" }, Children ("Result/Jewels"));
		Engine.Send ("Result", "OnBack");
		Engine.Wait (0.02f);
		Assert.Null (Find ("Level"));
		Assert.NotNull (Find ("LevelSelect"));
	}

	[Fact]
	public void PauseStopsTheGameAndResumeGoesOn () {
		Boot ();
		Enter (1);
		Engine.Send ("Game/Pause", "Show");
		Assert.Equal (0, Time.timeScale);
		Assert.Null (Find ("Game/Touch"));
		Engine.Wait (3);
		// Pausing stops time, so three seconds later the clock still reads 60.
		Assert.Equal ("60", Text ("Game/Time/Label"));
		Back ();
		Assert.Equal (1, Time.timeScale);
		Assert.NotNull (Find ("Game/Touch"));
		Engine.Send ("MainControl", "OnApplicationPause");
		Assert.NotNull (Find ("PauseWindow"));
		Engine.Send ("PauseWindow", "ClosePause");
		// Closing the pause window gives control back to the player.
		Assert.True (Ego.MoveEnabled);
	}

	[Fact]
	public void ProgressLastsAcrossARestart () {
		Boot ();
		Enter (1);
		Engine.Hit ("Level/Player", "Level/Goal");
		Engine.Wait (0.2f);
		// Uses the same dataPath, so what PlayerPrefs saved is still there.
		Restart ();
		Select (1);
		Assert.Equal ("001", Text ("LevelSelect/Stars"));
		Assert.Equal ("star", Sprite ("LevelSelect/Levels/01-LevelItem/Stars/0-Star"));
		// Level 2 now shows its title instead of the lock it shows on fresh progress.
		Assert.Equal ("1-2", Text ("LevelSelect/Levels/02-LevelItem/Label"));
	}
}

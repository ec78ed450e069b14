/*
 * Covers the menus and system features: the splash fade and start-up, chapter and level selection,
 * paging in the level window, the quit, pause and restart windows, the sound and music switches,
 * language, credits, the update check, sharing, the favourite prompt, the link button and small UI
 * helpers. Platform calls show up only as lines in Engine.Lines, so most checks look for a printed
 * prefix with Printed.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTest : GameTest {
	[Fact]
	public void StartFadesToTheMainMenuWithDataLoadedAndTheAdSdkOpened () {
		// Boots by hand instead of with Boot, so the splash fade can be checked partway through.
		Scenes.Register ();
		Engine.LoadScene (0);
		Engine.Wait (0.5f);
		// Half a second into the fade, its alpha lies between 0.2 and 0.3.
		Assert.InRange (Find ("iTween Camera Fade").GetComponent<iTween> ().alpha, 0.2f, 0.3f);
		Engine.Send ("Splash", "Next");
		Engine.Wait (2);
		Assert.Equal (1, Engine.LoadedLevel);
		Assert.NotNull (Find ("Main/Start"));
		Assert.Null (Find ("QuitWindow"));
		Assert.Equal ("v1.0", Text ("Main/Version"));
		// By the time the menu shows, both LevelData and Ego have run their setup.
		Assert.True (LevelData.IsInit && Ego.inited);
		Assert.True (Printed ("[android] initSDK(YOUR_APP_ID"));
		Engine.Wait (1);
		// The server config request comes about a second after the SDK starts.
		Assert.True (Printed ("[android] requestServerConfig(versioninfos)"));
	}

	[Fact]
	public void ChaptersShowTheirStateAndLevelsTheirLocksAndEscapeStepsBack () {
		Boot ();
		Select (1);
		Assert.Equal ("1-1", Text ("LevelSelect/Levels/01-LevelItem/Label"));
		// On fresh progress, level 2 shows only the lock.
		Assert.Equal ("lock", Sprite ("LevelSelect/Levels/02-LevelItem"));
		// Choosing a chapter hides the chapter list, and Back brings it back.
		Assert.Null (Find ("LevelSelect/Chapters"));
		Back ();
		Assert.True (Find ("LevelSelect/Chapters/Chapter1").GetComponent<UIImageButton> ().isEnabled);
		// Chapter 2 asks for 6 stars and is disabled without them.
		Assert.Equal ("6", Text ("LevelSelect/Chapters/Chapter2/NeedStar/Label"));
		Assert.False (Find ("LevelSelect/Chapters/Chapter2").GetComponent<UIImageButton> ().isEnabled);
		Assert.NotNull (Find ("LevelSelect/Chapters/Chapter3/ComingSoon"));
		// Chapter 3 shows ComingSoon in place of a star requirement.
		Assert.Null (Find ("LevelSelect/Chapters/Chapter3/NeedStar"));
		Engine.Send ("LevelSelect/Chapters/Chapter2", "SelectChapter");
		// Selecting the disabled chapter leaves the list in place.
		Assert.NotNull (Find ("LevelSelect/Chapters"));
		Back ();
		Assert.NotNull (Find ("Main/Start"));
	}

	[Fact]
	public void TheLevelWindowPagesBetweenOpenChapters () {
		Boot ();
		Engine.Send ("Main/Levels", "Show");
		Assert.Equal ("Forest", Text ("LevelSelectWindow/Title"));
		// The first chapter has no Pre button.
		Assert.Null (Find ("LevelSelectWindow/Pre"));
		Engine.Send ("LevelSelectWindow", "NextChapter");
		Engine.Wait (0.02f);
		Assert.Equal ("Cave", Text ("LevelSelectWindow/Title"));
		Assert.Equal ("lock", Sprite ("LevelSelectWindow/Levels/04-LevelItem"));
		Assert.NotNull (Find ("LevelSelectWindow/Pre"));
		// Cave is the last page, so Next is hidden and Pre is shown.
		Assert.Null (Find ("LevelSelectWindow/Next"));
		Engine.Send ("LevelSelectWindow", "PreChapter");
		Assert.Equal ("Forest", Text ("LevelSelectWindow/Title"));
	}

	[Fact]
	public void WindowsAndButtonsOpenCloseRestartExitAndQuit () {
		Boot ();
		Back ();
		// Back on the main menu opens the quit window, and pressing it again closes the window.
		Assert.NotNull (Find ("QuitWindow"));
		Back ();
		Assert.Null (Find ("QuitWindow"));
		Engine.Send ("Main/AllLevels", "AllLevelOpen");
		// AllLevelOpen raises the reached level to 7, so level 2 can be entered next.
		Assert.Equal (7, LevelData.ReachLevel);
		Enter (2);
		Engine.Hit ("Level/Player", "Level/Food/Coin1");
		Engine.Send ("Game/Pause", "Show");
		Engine.Send ("PauseWindow", "RestartLevel");
		Engine.Wait (0.1f);
		// Restarting the level drops the coin taken before the restart.
		Assert.Equal ("0/3", Text ("Game/Coins"));
		Assert.Null (Find ("PauseWindow"));
		Engine.Send ("Game/Pause", "Show");
		Engine.Send ("PauseWindow", "ExitFromLevel");
		Engine.Wait (0.02f);
		Assert.Null (Find ("Level"));
		Assert.NotNull (Find ("LevelSelect"));
		Back ();
		Engine.Send ("Main/Quit", "Show");
		Engine.Send ("QuitWindow", "AppExit");
		// AppExit only asks the engine to quit, and the test reads that request back.
		Assert.True (Engine.QuitRequested);
	}

	[Fact]
	public void SoundAndMusicSwitchOffAndLevelsPlayTheirMusic () {
		Boot ();
		Engine.Send ("Main/Sound", "OnSwitch");
		Engine.Send ("Main/Music", "OnSwitch");
		Assert.NotNull (Find ("Main/Sound/Off"));
		// Each switch toggles, so these presses turn sound and music off, and the later pair turns
		// them back on.
		Assert.Equal (0, Find ("MenuMusic").GetComponent<AudioSource> ().volume);
		Enter (1);
		Assert.True (Printed ("[audio] music1"));
		// The level music still starts, but at zero volume.
		Assert.Equal (0, Find ("Game/Music").GetComponent<AudioSource> ().volume);
		Engine.Hit ("Level/Player", "Level/Food/Coin1");
		// With sound off, collecting a coin prints no sound.
		Assert.False (Printed ("[audio] coin"));
		Engine.Send ("Game/Pause", "Show");
		Engine.Send ("PauseWindow", "GoToMainScene");
		Engine.Send ("Main/Sound", "OnSwitch");
		Engine.Send ("Main/Music", "OnSwitch");
		Assert.Equal (1, NGUITools.soundVolume);
		Assert.Equal (1, Find ("MenuMusic").GetComponent<AudioSource> ().volume);
	}

	[Fact]
	public void LanguageSwitchesAndTextsFollow () {
		Boot ();
		Engine.Send ("Main/Language", "OnLanguageSwitch");
		Assert.Equal ("Chinese", Localization.instance.currentLanguage);
		// The revive text is built from a localized pattern, the number 20 and the localized coin
		// word.
		Assert.Equal ("花费20金币复活？", Ego.Localize (LanguageInfo.REVIVE_DESC, 20, Ego.Localize (LanguageInfo.COIN)));
		Engine.Send ("Main/Language", "OnLanguageSwitch");
		Assert.Equal ("Revive for 20 coins?", Ego.Localize (LanguageInfo.REVIVE_DESC, 20, Ego.Localize (LanguageInfo.COIN)));
	}

	[Fact]
	public void CreditsScrollAndEscapeReturns () {
		Boot ();
		Engine.Send ("Main/Credits", "OnClick");
		Engine.Wait (1);
		TweenPosition tween = Find ("Credit/Text").GetComponent<TweenPosition> ();
		// The credits tween runs for 100 / 35 seconds.
		Assert.Equal (100 / 35f, tween.duration);
		Assert.InRange (Find ("Credit/Text").transform.localPosition.y, 0, 150);
		Back ();
		Assert.NotNull (Find ("Main/Start"));
	}

	[Fact]
	public void UpdateCheckShowsTheDialogRemembersIgnoreAndAnswersManualChecks () {
		// Set before Boot so the start-up check already sees the newer version; #N# in the notes
		// becomes a line break in the dialog.
		Engine.SetParam ("versioninfos", "1.1[#$#]New levels#N#Faster[#$#]1[#$#]http://example.com/app.apk");
		Boot ();
		Assert.True (Printed ("[android] showSpot()"));
		Assert.False (Ego.isShowAdSpot);
		Engine.Wait (1);
		Assert.True (Printed ("[android] showAlertDialog(AdScript, New version, New levels\nFaster, Update, Ignore, Later, ConfirmUpdate, IgnorUpdate, CancleUpdate)"));
		// Ignore is pressed first, and Update still opens the download link afterwards.
		Engine.Send ("AdScript", "IgnorUpdate", "");
		Engine.Send ("AdScript", "ConfirmUpdate", "");
		Assert.True (Printed ("[app] OpenURL http://example.com/app.apk"));

		Restart ();
		Engine.SetParam ("versioninfos", "1.1[#$#]New levels[#$#]1[#$#]http://example.com/app.apk");
		Engine.Wait (1.2f);
		// After the restart, the ignored 1.1 raises no dialog by itself, yet a manual check still
		// shows it.
		Assert.False (Printed ("[android] showAlertDialog"));
		Engine.Send ("AdScript", "ClickToCheckVersion");
		Engine.Wait (0.02f);
		Assert.True (Printed ("[android] showAlertDialog"));
		Engine.SetParam ("versioninfos", "1.0[#$#]Same[#$#]1[#$#]http://example.com/app.apk");
		Engine.Send ("AdScript", "ClickToCheckVersion");
		Engine.Wait (0.02f);
		// A server version equal to the app's gives the newest-version tip instead of a dialog.
		Assert.True (Printed ("[android] showTipsInUiThread(This is the newest version, 0)"));
		Ego.MainControl.SetVersion ("1.9");
		Engine.SetParam ("versioninfos", "1.10[#$#]More[#$#]1[#$#]http://example.com/app.apk");
		Engine.Send ("AdScript", "ClickToCheckVersion");
		Engine.Wait (0.02f);
		// 1.10 counts as newer than 1.9, so versions are compared part by part; as plain text, or
		// as one decimal number, 1.10 would come first.
		Assert.True (Printed ("[android] showAlertDialog(AdScript, New version, More,"));
	}

	[Fact]
	public void ShareSendsTheProgressAndReportsTheFailure () {
		Boot ();
		Engine.Send ("MainControl/ShareScript", "StartShare");
		Assert.True (Printed ("[share] showShareMenu {") && Printed ("fail! error code = -1"));
		Assert.Contains ("I am playing Platformer: reached level 1-1 with 0 stars!http://weibo.com/examplestudio", string.Join ("\n", Engine.Lines));
		// The share picture is written into this test's own data folder.
		Assert.True (File.Exists (Path.Combine (dataPath, "share_wx.png")));
		Assert.True (Printed ("[android] showTipsInUiThread(share fail:"));
	}

	[Fact]
	public void FavouritePromptComesAfterTwentyMinutesUntilAnswered () {
		Boot ();
		// The prompt is due at 1200 s: it is absent at 1199 and shown one second later.
		Engine.Wait (1199);
		Assert.False (Printed ("[android] showAlertDialog(FavouriteAsk"));
		Engine.Wait (1);
		Assert.True (Printed ("[android] showAlertDialog(FavouriteAsk, Like the game?"));
		Engine.Send ("FavouriteAsk", "ConfirmFavourite");
		Assert.True (Printed ("[app] OpenURL " + APPInfo.ANDROID_URL));
		Restart ();
		// Once the prompt has been answered, a fresh start does not ask again within 1201 s.
		Engine.Wait (1201);
		Assert.False (Printed ("[android] showAlertDialog(FavouriteAsk"));
	}

	[Fact]
	public void LinkButtonOpensItsUrl () {
		Boot ();
		Engine.Send ("Main/Link", "OpenURL");
		Assert.True (Printed ("[app] OpenURL http://weibo.com/examplestudio"));
	}

	[Fact]
	public void UiHelpersAnimateSpritesButtonsAndTweens () {
		Boot ();
		HashSet<string> frames = new HashSet<string> ();
		for (int i = 0; i < 100; i++) {
			Engine.Wait (0.02f);
			frames.Add (Sprite ("Main/Title"));
		}
		// Two seconds of sampled frames see exactly the four title sprites.
		Assert.Equal (new HashSet<string> { "title0", "title1", "title2", "title3" }, frames);
		Engine.Send ("Main/Play", "OnPressed");
		// Pressing and releasing the button set the Animator's isPress.
		Assert.Equal (true, Find ("Main/Play").GetComponent<Animator> ().values ["isPress"]);
		Engine.Send ("Main/Play", "OnReleased");
		Assert.Equal (false, Find ("Main/Play").GetComponent<Animator> ().values ["isPress"]);
		GUIControl.ChangeSceneUI (SceneState.Result);
		Engine.Wait (0.1f);
		// A tenth of a second after the switch to the result UI, its title lies between 100 and
		// 190, so it is still moving.
		Assert.InRange (Find ("Result/Title").transform.localPosition.y, 100, 190);
	}
}

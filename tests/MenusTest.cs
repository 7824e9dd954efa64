/*
 * Plays the main menu through the harness by clicking named buttons with Command and running game
 * time, then checks which screens and objects exist and what labels and saved settings hold.
 * Progress, awards and scores are seeded through the game's own managers before the menu is
 * opened, so the level select reads them. Several tests relaunch with Restart, which resets the
 * engine but keeps the same prefs file, so saved settings, progress and read news must survive.
 * Open is the usual two-step path: a carousel item, then one of its buttons, with a second after
 * each click for transitions.
 */
using System.IO;
using UnityEngine;
using Xunit;

// The menus as the player reaches them from the main menu.
public class MenusTest : GameTest
{
	/// <summary>
	/// GameObject.Find only returns active objects, so an object that exists but is inactive counts
	/// as not active here.
	/// </summary>
	static bool Active(string name) { return GameObject.Find(name) != null; }

	// The host quits and starts again on the same prefs file.
	static void Restart()
	{
		// The path is copied before Reset and set again after it, so the new engine reads the file
		// the previous run wrote instead of a fresh one.
		string prefs = Engine.PrefsPath;
		Engine.Reset();
		Engine.PrefsPath = prefs;
		Scenes.Register();
		Engine.LoadLevel(Scenes.Boot);
		// One second lets the boot scene build the menu before the caller clicks.
		Run(1);
	}

	static void Open(string item, string button)
	{
		Command("click " + item);
		Run(1);
		Command("click " + button);
		Run(1);
	}

	[Fact]
	public void CarouselTurnsTheClickedItemToTheFrontAndShowsItsButtons()
	{
		// Classic is the front item at start, so only its buttons are shown.
		Run(1);
		Assert.True(Active("ClassicButtons"));
		Assert.False(Active("GauntletButtons"));

		Command("click Gauntlet");
		Run(1);
		Transform gauntlet = GameObject.Find("Gauntlet").transform;
		Assert.Equal(gauntlet.gameObject, Find<UICenterOnChildCircle>("Carousel").centeredObject);
		// Turned to the front means both centred by the carousel and within 0.01 of Front's
		// position at full scale.
		Assert.True((gauntlet.position - GameObject.Find("Front").transform.position).magnitude < 0.01f);
		Assert.Equal(1f, gauntlet.localScale.x, 3);
		Assert.True(Active("GauntletButtons"));
		Assert.False(Active("ClassicButtons"));
		Assert.Equal(Color.white, Find<JewelDimmer>("GauntletJewel").GetComponent<UISprite>().color);
		Assert.Equal(Color.grey, Find<JewelDimmer>("ClassicJewel").GetComponent<UISprite>().color);

		// The first click on CodeRed does not show the position screen; only a second click, a
		// second later, sets LevelToLoad and activates it.
		Command("click CodeRed");
		Assert.False(Active("UI_AssumeThePosition(Clone)"));
		Run(1);
		Command("click CodeRed");
		Run(1);
		Assert.Equal("CodeRed", UIState.Instance.LevelToLoad);
		Assert.Equal(ScreenState.Active, Find<GameScreen>("UI_AssumeThePosition(Clone)").State);
	}

	[Fact]
	public void TheDlcModeStaysLockedAndAnUnpaidOfferUnlocksNothing()
	{
		// A tap in the menu's first frames reaches no locked button.
		Run(0.02f);
		// Neither the Brimstone play button nor the mode item opens anything while the mode is
		// locked.
		Command("click PlayBrimstone");
		Run(1);
		Assert.Null(GameObject.Find("UI_BrimstoneTutorial(Clone)"));
		Command("click Brimstone");
		Run(1);
		Assert.False(Active("BrimstoneButtons"));

		// The test purchase prompt shows its price message; answering Yes closes it but still
		// leaves the Brimstone buttons hidden.
		Find<UIBootStrap>("UIBootStrap").TestIAP();
		Run(1);
		Assert.Contains("remove ads\n for $1.99", Find<UILabel>("Message").text);
		Command("click Yes");
		Run(1);
		Assert.False(Active("UI_ConfirmIAP(Clone)"));
		Assert.False(Active("BrimstoneButtons"));
	}

	[Fact]
	public void LevelSelectCyclesDifficultyAndShowsMedalProgressAndHighscore()
	{
		// Seeds a Normal finish award, two Normal checkpoints and a Level2_Normal score; the level
		// select opens on Easy, which has none of them.
		AwardManager.instance.UnlockAward(GameType.Lockdown, DifficultyMode.DMode.Normal, AwardType.FinishedGame);
		CheckpointProgressData progress = CheckpointProgressData.GetData("Lockdown", DifficultyMode.DMode.Normal);
		progress.checkpointCount = 2;
		progress.Save("Lockdown");
		SocialGamingManager.SubmitScore(GameLeaderboard.Level2_Normal, 1234);
		Run(1);
		Open("Gauntlet", "LevelSelect");
		Assert.Equal("Easy", Find<UILabel>("DifficultyName").text);
		Assert.True(Active("LockdownMedalLocked"));
		Assert.False(Active("PlayerIcon"));

		Command("click Difficulty");
		Run(1);
		Assert.Equal("Normal", Find<UILabel>("DifficultyName").text);
		Assert.True(Active("LockdownMedalWon"));
		Assert.False(Active("LockdownMedalLocked"));
		// With two Normal checkpoints saved, the player icon sits on Progress's child at index 3
		// and the bar is filled.
		Assert.Equal(GameObject.Find("PlayerIcon").transform.position, GameObject.Find("Progress").transform.GetChild(3).position);
		Assert.Equal(1f, Find<UIFilledSprite>("Progress").fillAmount);
		// The seeded 1234 is shown with a thousands separator.
		Assert.Equal("Highscore: 1,234", Find<UILabel>("PointoniumMinesHighscore").text);

		Command("click Play");
		Run(1);
		// Play stores the chosen difficulty in prefs under the level's difficulty key.
		Assert.Equal(DifficultyMode.DMode.Normal, (DifficultyMode.DMode)PlayerPrefs.GetInt(DifficultyMode.GetDifficultyKeyWithLevelName("Lockdown")));
		Assert.Equal(ScreenState.Active, Find<GameScreen>("UI_AssumeThePosition(Clone)").State);
	}

	[Fact]
	public void RestartFromTheLevelSelectClearsTheProgressOnceConfirmed()
	{
		// One Easy checkpoint is enough for the icon to show on the default Easy view.
		CheckpointProgressData progress = CheckpointProgressData.GetData("Lockdown", DifficultyMode.DMode.Easy);
		progress.checkpointCount = 1;
		progress.Save("Lockdown");
		Run(1);
		Open("Gauntlet", "LevelSelect");
		Assert.True(Active("PlayerIcon"));
		Command("click Restart");
		Run(1);
		Command("click Yes");
		Run(1);
		Assert.False(Active("UI_ConfirmRestart(Clone)"));
		Assert.Equal(ScreenState.Active, Find<GameScreen>("UI_AssumeThePosition(Clone)").State);
		Command("click Start");
		// Read straight after Start, the confirmed restart has already cleared Easy progress to
		// zero.
		Assert.Equal(0, CheckpointProgressData.GetData("Lockdown", DifficultyMode.DMode.Easy).checkpointCount);
	}

	[Fact]
	public void TheBossLevelStaysLockedBelowNineAwards()
	{
		Run(1);
		Open("Gauntlet", "LevelSelect");
		Command("click DotBotFortress");
		Run(1);
		Assert.Equal("DotBotFortress", UIState.Instance.LevelToLoad);
		// With no awards seeded the lock label asks for 9 and Play is hidden.
		Assert.Equal("Earn 9 more achievements.", Find<UILabel>("Locked").text);
		Assert.False(Active("Play"));

		// Unlocks every award type on the DMode values 0, 1 and 2; Back and reopening rebuild the
		// level select with the new count.
		for (int d = 0; d < 3; d++)
			foreach (AwardType type in System.Enum.GetValues(typeof(AwardType)))
				AwardManager.instance.UnlockAward(GameType.Lockdown, (DifficultyMode.DMode)d, type);
		Command("click Back");
		Run(1);
		Open("Gauntlet", "LevelSelect");
		Assert.True(Active("DotBotFortressMedal"));
		Command("click DotBotFortress");
		Run(1);
		Assert.True(Active("Play"));
		Assert.False(Active("Locked"));
	}

	[Fact]
	public void TheHoldingPositionAndTheSensitivityToggleAreKept()
	{
		Run(1);
		ScreenManager.instance.AddScreen("UI_AssumeThePosition");
		Run(1);
		Assert.Equal("SELECTED REGULAR", Find<UILabel>("Selected").text);
		Assert.Equal("Normal", Find<UILabel>("SensitivityName").text);
		Command("click topdown");
		// The labels change within the click, with no game time run.
		Assert.Equal("SELECTED TOPDOWN", Find<UILabel>("Selected").text);
		Command("click SensitivityToggle");
		Command("click SensitivityToggle");
		// Two toggle clicks move sensitivity from Normal to Slow, and the stored tilt setting
		// reads 0.
		Assert.Equal("Slow", Find<UILabel>("SensitivityName").text);
		Assert.Equal(0f, TiltSensitivitySetting.GetTiltSetting());

		Restart();
		ScreenManager.instance.AddScreen("UI_AssumeThePosition");
		Run(1);
		Assert.Equal("SELECTED TOPDOWN", Find<UILabel>("Selected").text);
		// After the relaunch the saved topdown choice is shown again, with Arrow at x 0 to three
		// places.
		Assert.Equal(0f, GameObject.Find("Arrow").transform.localPosition.x, 3);
		Assert.Equal("Slow", Find<UILabel>("SensitivityName").text);
	}

	[Fact]
	public void ACustomCalibrationIsKeptAndSteersTheNextRound()
	{
		Run(1);
		Command("click Classic");
		Run(1);
		Command("click custom");
		Run(1.5f);
		Transform ship = GameObject.Find("CalibrationPlayer(Clone)").transform;
		Command("tilt 0.3 0 -0.9");
		Run(0.5f);
		Assert.NotEqual(Vector3.zero, ship.position);
		// SetCalibration puts the ship back at the origin at once, and it stays there while the
		// same tilt is held, so that tilt is the new neutral.
		Command("click SetCalibration");
		Assert.Equal(Vector3.zero, ship.position);
		Run(0.5f);
		Assert.Equal(Vector3.zero, ship.position);
		Command("click Back");
		Run(1);
		Command("click Start");
		// Seven seconds covers the countdown; the player must still be at the origin under the
		// saved neutral, then move on a different tilt.
		Run(7);
		PlayerControl player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>();
		Assert.False(player.waitingOnCountDown);
		Assert.Equal(Vector3.zero, player.transform.position);
		Command("tilt 0 0.5 -0.7");
		Run(0.2f);
		Assert.NotEqual(Vector3.zero, player.transform.position);
	}

	[Fact]
	public void RecordsCountGamesAndTimePlayedAndALeaderboardListsSubmittedScores()
	{
		Run(1);
		Command("click Classic");
		Run(1);
		Command("click Start");
		Run(3);
		// With no input the round reaches game over within these 28 s.
		Run(25);
		Assert.Equal(ScreenState.Active, Find<GameScreen>("UI_GameOver2(Clone)").State);
		Command("click MainMenu");
		Run(3);
		Open("Extras", "Records");
		Assert.Equal("1", Find<UILabel>("GamesPlayed").text);
		// Time played must have a non-zero final digit, so the short round was counted.
		Assert.Matches("^00:00:00:[0-9][1-9]$", Find<UILabel>("TimePlayed").text);
		Command("click ShowLeaderboards");
		Assert.Contains("SocialGamingManager: ShowLeaderboards", log.ToString());
		Command("click Back");
		Run(1);

		// A score submitted through the manager becomes the first rung, with the colour tags
		// shown.
		SocialGamingManager.SubmitScore(GameLeaderboard.Level1_Normal, 98765);
		Command("click Leaderboards");
		Run(1);
		Assert.Equal("[FFCB1C]1. [FFFFFF]Player", Find<UILabel>("Rung0").text);
		Assert.Equal("98,765", Find<UILabel>("Score0").text);
		Assert.False(Active("Loading"));
	}

	[Fact]
	public void SensitivityIsKeptAcrossARestart()
	{
		Run(1);
		Open("Extras", "Sensitivity");
		// The slider starts at 0.5; setting 0.8 and confirming closes the screen.
		Assert.Equal(0.5f, Find<UISlider>("SensitivitySlider").sliderValue);
		Command("slide SensitivitySlider 0.8");
		Command("click SetSensitivity");
		Run(1);
		Assert.False(Active("UI_Sensitivity(Clone)"));

		Restart();
		Assert.Equal(0.8f, TiltSensitivitySetting.GetTiltSetting());
		Open("Extras", "Sensitivity");
		Assert.Equal(0.8f, Find<UISlider>("SensitivitySlider").sliderValue);
		// Default only moves the slider back to 0.5; the stored setting stays 0.8 until confirmed.
		Command("click DefaultSensitivity");
		Assert.Equal(0.5f, Find<UISlider>("SensitivitySlider").sliderValue);
		Assert.Equal(0.8f, TiltSensitivitySetting.GetTiltSetting());
	}

	[Fact]
	public void VolumesAndSwitchesAreKeptAcrossARestart()
	{
		Run(1);
		Open("Extras", "Settings");
		Command("slide SfxSlider 0.3");
		Command("slide MusicSlider 0.6");
		Command("click SfxToggle");
		Command("click SfxToggle");
		// Switching SFX off and on again reads a volume of 1 though the slider was moved to 0.3.
		Assert.Equal(1f, AudioVolumeSetup.GetSFXVolume());
		Command("slide SfxSlider 0.4");
		Command("click MusicToggle");

		Restart();
		// On relaunch the saved SFX volume of 0.4 is posted to the sound system during boot.
		Assert.Contains("sfx_set_volume SetVolume 0.4", log.ToString());
		Open("Extras", "Settings");
		Assert.Equal(0.4f, Find<UISlider>("SfxSlider").sliderValue);
		// Music was switched off, so after relaunch its slider reads 0 and MusicOn is false.
		Assert.Equal(0f, Find<UISlider>("MusicSlider").sliderValue);
		Assert.False(AudioVolumeSetup.MusicOn());
	}

	[Fact]
	public void HelpAndCreditsPagesTurn()
	{
		Run(1);
		Open("Extras", "Help");
		Assert.True(Active("HelpPanel0"));
		Command("click HelpTab2");
		// Tabs change panels within the click, with no game time run.
		Assert.True(Active("HelpPanel2"));
		Assert.False(Active("HelpPanel0"));
		Command("click Back");
		Run(1);

		Command("click Credits");
		Run(1);
		UICenterOnChild credits = Find<UICenterOnChild>("CreditsList");
		Assert.Equal("CreditsCode", credits.centeredObject.name);
		// The dot centres CreditsMusic at once; a second later the scrollbar has reached 1.
		Command("click Dot2");
		Assert.Equal("CreditsMusic", credits.centeredObject.name);
		Run(1);
		Assert.Equal(1f, Find<UIScrollBar>("CreditsScroll").scrollValue);
	}

	[Fact]
	public void TheNewsCountDropsOnceReadAndCountsOnlyNewEntries()
	{
		// Writes a temporary RSS feed with guids a and b and points NewsFeed at it; finally
		// restores the default so later tests don't read this file.
		string feed = Path.GetTempFileName();
		string item = "<item><guid>{0}</guid></item>";
		File.WriteAllText(feed, "<rss><channel>" + string.Format(item, "a") + string.Format(item, "b") + "</channel></rss>");
		Scenes.NewsFeed = feed;
		try
		{
			Restart();
			Assert.Equal("2", Find<UILabel>("NewsCount").text);
			// Opening the news marks both items read, so the bubble hides and stays hidden across
			// a relaunch.
			Command("click News");
			Assert.Contains("OpenURL: http://", log.ToString());
			Assert.False(Active("NewsBubble"));

			Restart();
			Assert.False(Active("NewsBubble"));
			// The feed now holds c and the already read a, so after relaunch only c counts: 1.
			File.WriteAllText(feed, "<rss><channel>" + string.Format(item, "c") + string.Format(item, "a") + "</channel></rss>");
			Restart();
			Assert.Equal("1", Find<UILabel>("NewsCount").text);
		}
		finally { Scenes.NewsFeed = "news.rss"; }

		Open("Extras", "Website");
		Assert.Contains("clicked_http://example.com", log.ToString());
	}

	[Fact]
	public void DialogsConfirmAndCancelTheBackKeyCancels()
	{
		Run(1);
		string answer = null;
		// The callbacks record which answer the dialogue calls.
		ConfirmDialogue.ShowConfirmRestartScreen(() => answer = "yes", () => answer = "no");
		Run(1);
		Command("click Yes");
		Run(1);
		Assert.Equal("yes", answer);
		Assert.False(Active("UI_ConfirmRestart(Clone)"));

		// Set to Android so that Escape acts as back: it must run the cancel callback and close
		// the dialogue.
		Engine.Platform = RuntimePlatform.Android;
		ConfirmDialogue.ShowConfirmScreen("Buy?", () => answer = "yes", () => answer = "no");
		Run(1);
		Assert.Equal("Buy?", Find<UILabel>("Message").text);
		Command("key Escape");
		Run(1);
		Assert.Equal("no", answer);
		Assert.False(Active("UI_ConfirmIAP(Clone)"));
	}

	[Fact]
	public void AchievementToastsAndChallengeNoticesShowAndDismissThemselves()
	{
		Run(1);
		// Each notice must show its text within 0.5 s and be gone 2 s later.
		Messenger<string>.Invoke("ShowAchievementToast", "Dots. Moar Dots.");
		Run(0.5f);
		Assert.Equal("Dots. Moar Dots.", Find<UILabel>("AchievementName").text);
		Run(2);
		Assert.False(Active("UI_Toast(Clone)"));

		Messenger.Invoke("ChallengeSent");
		Run(0.5f);
		Assert.Equal("Challenge Sent", Find<UILabel>("ChallengeText").text);
		Run(2);
		Assert.False(Active("UI_ChallengeSent(Clone)"));
	}
}

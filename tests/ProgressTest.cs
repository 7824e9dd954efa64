/*
 * Plays Gauntlet and Classic rounds through the harness to check lives, revive, checkpoints,
 * medals, the tutorial and achievement triggers. StartLevel loads through LoadScreenLogic and
 * waits five seconds before the test takes over the player. Tests make the player invincible or
 * crash it on purpose to force the outcome under test, then read shown objects, labels, prefs and
 * the log.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The Gauntlet's revive, checkpoints and awards, and the tutorial, each from the start.
public class ProgressTest : GameTest
{
	void StartLevel(string level)
	{
		Run(1);
		LoadScreenLogic.LoadLevel(level);
		Run(5);
	}

	/// <summary>
	/// Looked up anew on each call, since Retry loads a scene with a new player object.
	/// </summary>
	static PlayerControl Player() { return GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>(); }

	static bool Shown(string name) { GameObject go = GameObject.Find(name); return go != null && go.activeInHierarchy; }

	static int LivesShown()
	{
		GauntletLivesHUD hud = Find<GauntletLivesHUD>("Lives");
		// Counts empty-life icons that are hidden: 3 at the start and 2 after one crash.
		return hud.emptyIcons.FindAll(e => !e.activeSelf).Count;
	}

	[Fact]
	public void AGauntletCrashCostsALifeAndTheRoundGoesOnAfterTheRevive()
	{
		StartLevel(Scenes.Gauntlet);
		Assert.Equal(3, Player().totalLives);
		Assert.Equal(3, LivesShown());
		// Score set to 1000, so a 20 percent revive bonus gives 1000 + 200 = 1200.
		Find<ScoreData>("ScoreKeeper").score = 1000;
		Player().CrashAndBurn();
		Assert.False(Player().IsAlive());
		Assert.Equal(2, LivesShown());
		Run(2.5f);
		Assert.False(Player().IsAlive());
		Assert.True(Shown("Revive"));
		// Steered down into the target's bullseye: the revive stage pays the mid ring's 20 percent.
		Command("tilt 0 -0.3 0");
		Run(1.5f);
		Assert.True(Player().IsAlive());
		Assert.False(Shown("Revive"));
		Assert.True(Shown("ReviveBonus"));
		Assert.Equal(1200, Find<ScoreData>("ScoreKeeper").score);
		Assert.Equal("+20% revive bonus", Find<UILabel>("BonusPopOut").text);
		Run(1.5f);
		Assert.NotEmpty(CollisionResolver.Instance.allEnemies);
	}

	[Fact]
	public void AClearedCheckpointIsKeptAndARetryStartsFromIt()
	{
		StartLevel(Scenes.Gauntlet);
		// Without the wave spawners nothing ends the run, and after 6 s the first checkpoint is
		// cleared.
		Object.Destroy(GameObject.Find("WaveSpawners(Clone)"));
		Run(6);
		Assert.Equal(1, GameObject.Find("CheckpointMonitor").GetComponent<CheckpointMonitor>().CheckpointCount);
		// On the revival target, so that each crash revives at once.
		Player().transform.position = GameObject.Find("RevivalTarget").transform.position;
		// Three crashes, 4.5 s apart, use the three lives; two more seconds bring the end screen
		// without Finished.
		for (int i = 0; i < 3; i++) { Player().CrashAndBurn(); Run(4.5f); }
		Run(2);
		Assert.True(Shown("Start") && Shown("You") && !Shown("Finished"));
		Command("click Retry");
		Run(3);
		Assert.Equal(Scenes.Gauntlet, Application.loadedLevelName);
		Assert.True(Shown("FromCheckpoint"));
		Assert.Null(GameObject.Find("FromStart"));
	}

	[Fact]
	public void FinishingTheLevelUnlocksItsMedalsAndSlamsThemIn()
	{
		StartLevel(Scenes.Gauntlet);
		Player().MakeInvincible(100);
		Run(17);
		// The award index is the game type times 9, plus 3, plus the award type.
		Assert.True(AwardManager.instance.IsAwardUnlocked((int)GameType.PointoniumMines * 9 + 3 + (int)AwardType.FinishedGame));
		Assert.Contains("award unlocked: PointoniumMines Normal FirstTry", log.ToString());
		Run(4);
		Assert.True(Shown("Finished"));
		Run(10);
		Assert.True(Shown("FinishedGameWon") && Shown("FirstTryWon"));
		// FinishedGame and FirstTry make 2 of the level's 9 medals.
		Assert.Equal("2/9", GameObject.Find("MedalCount").GetComponent<UILabel>().text);
	}

	[Fact]
	public void TheTutorialEndsWhenTheDudIsDefusedAndClassicFollows()
	{
		Run(1);
		Command("click Classic");
		Run(1);
		Command("click Start");
		Run(5);
		Assert.Equal("Lockdown", Application.loadedLevelName);
		Assert.True(Shown("TutorialHint"));
		Player().transform.position = GameObject.Find("Dud(Clone)").transform.position;
		Run(1.5f);
		Assert.True(Shown("TutorialDone"));
		Assert.Equal(1, PlayerPrefs.GetInt("tutcomplete", 0));
		new GameObject("Classic2").AddComponent<ClassicButton>().SendMessage("OnClick");
		Assert.Equal("Classic", UIState.Instance.LevelToLoad);
	}

	[Fact]
	public void AchievementTriggersUnlockOnceAtTheirCountsAndAResetClearsThem()
	{
		GameObject go = new GameObject("Achievements");
		go.AddComponent<ShootForTheStarsTrigger>();
		go.AddComponent<ThreesCompanyTrigger>();
		int toasts = 0;
		Callback<string> onToast = name => toasts++;
		Messenger<string>.AddListener("ShowAchievementToast", onToast);
		// Twelve goal hits for Shoot For The Stars, then three games scoring 600000; Three's
		// Company must not be logged before the third.
		for (int i = 0; i < 12; i++) Messenger<int, int, Vector3>.Invoke("hitGoalTrigger", 0, 0, Vector3.zero);
		for (int game = 0; game < 3; game++)
		{
			Assert.DoesNotContain("Three's Company", log.ToString());
			Messenger<int>.Invoke("currentScore_int", 600000);
			// The trigger is enabled again before the next game's score.
			go.GetComponent<ThreesCompanyTrigger>().enabled = true;
		}
		Assert.Contains("achievement unlocked: Three's Company", log.ToString());
		AwardManager.instance.UnlockAchievement("Shoot For The Stars");
		Assert.Equal(2, toasts);
		Messenger<int>.Invoke("scoredata_finalscore", 0);
		// A final score of 0 sets Three's Company's saved count back to 0.
		Assert.Equal(0, PlayerPrefs.GetInt(ThreesCompanyTrigger._prefKey));
		AwardManager.instance.ResetAllAwards();
		AwardManager.instance.UnlockAchievement("Shoot For The Stars");
		// After ResetAllAwards the same unlock shows a toast again.
		Assert.Equal(3, toasts);
		Messenger<string>.RemoveListener("ShowAchievementToast", onToast);
	}

	// A medal is won once: finishing the level again unlocks nothing new and slams nothing in.
	[Fact]
	public void AMedalWonAgainIsShownWithoutASlam()
	{
		StartLevel(Scenes.Gauntlet);
		Player().MakeInvincible(100);
		// 31 s finishes the first run and its medal screens before Retry.
		Run(31);
		Command("click Retry");
		Run(5);
		Player().MakeInvincible(100);
		// 40 × 0.25 s = 10 s, checked every quarter second for a slammer screen.
		for (int i = 0; i < 40; i++)
		{
			Run(0.25f);
			Assert.Null(GameObject.Find("UI_MedalSlammerScreen(Clone)"));
		}
		Assert.True(GameObject.Find("FinishedGameWon").activeInHierarchy);
		// Across both finishes FinishedGame is logged as unlocked exactly once.
		Assert.Single(Regex.Matches(log.ToString(), "award unlocked: PointoniumMines Normal FinishedGame"));
	}
}

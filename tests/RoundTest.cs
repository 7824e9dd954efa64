/*
 * Drives rounds through the GameTest host with clicks, tilts and key presses. StartRound goes from
 * the main menu into Lockdown, and each test then checks one stage of the round: which level
 * loads, the countdown and steering, the dots and the pool, score and combo, pause and resume, and
 * the game over buttons. Time passes only through Run, so each duration decides which stage a
 * check falls in. Player and Label look objects up by tag and name on every call, so they still
 * find the current objects after a reload.
 */
using UnityEngine;
using Xunit;

// A round from the main menu: the levels each mode loads, the countdown, tilt steering, dots, score,
// pause and the game over screen, each from the start with the host's commands.
public class RoundTest : GameTest
{
	// Classic from the main menu, through the holding-position screen and the loading screen.
	void StartRound()
	{
		Run(1);
		Command("click Classic");
		Run(1);
		Command("click Start");
		// These three seconds cover the trip through the loading scene;
		// ALevelLoadsThroughTheLoadingScene counts two FinishedLoadingLevel messages over this
		// same span.
		Run(3);
	}

	static PlayerControl Player() { return GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>(); }

	static string Label(string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }

	[Fact]
	public void ClassicAndCodeRedChooseTheirLevels()
	{
		StartRound();
		Assert.Equal("Lockdown", Application.loadedLevelName);
		// With the old-school preference set, Code Red loads its "_oldschool" level, as the assert
		// below checks.
		Preferences.SetCodeRedOldSchool(true);
		// The main menu is pushed again on top of the running round; the menu scene is not loaded.
		ScreenManager.instance.AddScreen("UI_MainMenu");
		Run(1);
		// The first tap turns the carousel to Code Red, the second starts it.
		Command("click CodeRed");
		Run(1);
		Command("click CodeRed");
		Run(1);
		Command("click Start");
		Run(3);
		Assert.Equal("CodeRed_oldschool", Application.loadedLevelName);
	}

	[Fact]
	public void ALevelLoadsThroughTheLoadingScene()
	{
		int loads = 0;
		Callback onLoaded = () => loads++;
		Messenger.AddListener("FinishedLoadingLevel", onLoaded);
		StartRound();
		Messenger.RemoveListener("FinishedLoadingLevel", onLoaded);
		// Going through the loading scene gives two FinishedLoadingLevel messages for one start.
		Assert.Equal(2, loads);
		Assert.Equal("Lockdown", Application.loadedLevelName);
		Assert.Null(GameObject.Find("UI_MainMenu(Clone)"));
	}

	[Fact]
	public void TheCountdownHoldsThePlayerThenTiltSteersItUntilItCrashes()
	{
		StartRound();
		PlayerControl player = Player();
		Assert.True(player.waitingOnCountDown);
		// The tilt's y component steers the player upward, as the y > 1 check below confirms.
		Command("tilt 0 0.5 -0.7");
		Run(1);
		// One second into the countdown, the player is still held at the origin despite the tilt.
		Assert.Equal(Vector3.zero, player.transform.position);
		// Four seconds in total is past the countdown, so the tilt now moves the player.
		Run(3);
		Assert.False(player.waitingOnCountDown);
		Assert.True(player.IsAlive());
		Assert.True(player.transform.position.y > 1);
		// Twenty more seconds of steering the same way ends with the player dead and the game over
		// screen active.
		Run(20);
		Assert.False(player.IsAlive());
		Assert.Equal(ScreenState.Active, GameObject.Find("UI_GameOver2(Clone)").GetComponent<GameScreen>().State);
		Assert.Equal(Label("Score"), Label("FinalScore"));
	}

	[Fact]
	public void DotsChaseThePlayerAndAKilledDotGoesBackToThePool()
	{
		StartRound();
		Run(4);
		GameObject[] dots = CollisionResolver.Instance.allEnemies;
		Assert.NotEmpty(dots);
		// The player stays at the origin with no tilt, so a dot chasing it gets closer to the
		// origin.
		float before = dots[0].transform.position.magnitude;
		Run(1);
		Assert.True(dots[0].transform.position.magnitude < before);
		CollisionResolver.Instance.KillEnemy(dots[0].GetComponent<EnemyDotAI>());
		// One KillEnemy call both takes the dot out of the resolver's list and returns its object
		// to the pool.
		Assert.DoesNotContain(dots[0], CollisionResolver.Instance.allEnemies);
		Assert.True(ObjectPool.instance.ObjectAlreadyPooled(dots[0]));
	}

	[Fact]
	public void AKillAddsScoreAndStillnessAddsCombosOnTheHud()
	{
		StartRound();
		Run(4);
		// Invincibility keeps the player alive through the 2.5 seconds of stillness that the combo
		// check below waits for.
		Player().MakeInvincible(100);
		CollisionResolver.Instance.KillEnemy(CollisionResolver.Instance.allEnemies[0].GetComponent<EnemyDotAI>());
		Assert.Equal("1", Label("Score"));
		Run(2.5f);
		Assert.Contains("x", Label("Combo"));
	}

	[Fact]
	public void TheZenComboStopsCountingOnceThePlayerIsDown()
	{
		StartRound();
		Run(25);
		// Only the log text from the game over view onward is searched, so tricks logged before
		// the player died are allowed.
		string run = log.ToString();
		Assert.DoesNotContain("trick_executed", run.Substring(run.IndexOf("view_gameOver")));
	}

	[Fact]
	public void EscapePausesAndResumeWaitsForItsCountdownAndTheGameClockComesBack()
	{
		StartRound();
		// Six seconds in total puts the round well past its countdown before the pause.
		Run(3);
		Player().MakeInvincible(100);
		Command("key Escape");
		Run(0.5f);
		Assert.True(PauseManager.instance.isPaused);
		Assert.Equal(0, Time.timeScale);
		// The time manager is paused again on top of the pause screen's own pause; the check at
		// the end shows that resuming still brings the time scale back to 1.
		TimeManager.Pause();
		Command("click Resume");
		// The resume countdown keeps the game paused at 2.5 seconds and has released it one second
		// later.
		Run(2.5f);
		Assert.True(PauseManager.instance.isPaused);
		Run(1);
		Assert.False(PauseManager.instance.isPaused);
		Assert.Equal(1, TimeManager.timeScale);
		Assert.Null(GameObject.Find("UI_PauseScreen(Clone)"));
	}

	[Fact]
	public void GameOverRetryStartsTheLevelAgainAndMainMenuGoesBack()
	{
		StartRound();
		Run(25);
		Command("click Retry");
		// Retry reloads Lockdown and puts the player back behind a new countdown.
		Run(3);
		Assert.Equal("Lockdown", Application.loadedLevelName);
		Assert.True(Player().waitingOnCountDown);
		Run(25);
		Command("click MainMenu");
		Run(3);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("UI_MainMenu(Clone)"));
	}
}

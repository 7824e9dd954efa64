using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The ball table, from the Brimstone tutorial's skip button to a superball.
public class BallTest : GameTest
{
	// The add-on bought by the test's own call, then the Brimstone mode's play button and its tutorial's skip.
	void StartBallRound()
	{
		Run(1);
		Unibiller.CompletePurchase(DLCConstants.DLC_BRIMSTONE);
		Command("click Brimstone");
		Run(1);
		Command("click PlayBrimstone");
		Run(1);
		Command("click Skip");
		Run(3);
	}

	// The menu unlocks the bought add-on with its sound and flash; the mode's tutorial leads to
	// the table, which plays its theme and punk fanfare and holds the ball mode's awards.
	[Fact]
	public void TheBoughtAddOnOpensTheTableWithItsTutorialMusicAndAwards()
	{
		Run(1);
		Command("click Brimstone");
		Run(1);
		Assert.Null(GameObject.Find("PlayBrimstone"));
		Unibiller.CompletePurchase(DLCConstants.DLC_BRIMSTONE);
		Run(0.5f);
		Assert.Null(GameObject.Find("BrimstoneLock"));
		Assert.Null(GameObject.Find("BrimstoneUpsell"));
		Assert.Contains("AudioSource: PlayClipAtPoint brimstone_unlocked", log.ToString());
		Assert.Contains("common/revival_target_enter_stage PlaySound", log.ToString());
		Command("click PlayBrimstone");
		Run(1);
		Assert.Equal(ScreenState.Active, Find<GameScreen>("UI_BrimstoneTutorial(Clone)").State);

		int at = log.Length;
		Command("click Skip");
		Run(8);
		Assert.Equal(Scenes.BallLevel, Application.loadedLevelName);
		string music = log.ToString().Substring(at);
		foreach (string e in new[] { "music/theme PlaySound", "SwitchPreset ThemeMusic InGameMusic", "music/superball_theme PlaySound", "SetParameter music/all_themes SuperballVolume 0" })
			Assert.Contains(e, music);

		PlayerControl player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>();
		player.MakeInvincible(4);
		for (int i = 0; i < 10; i++) Touch(ActiveWallGoal());
		Assert.Contains("achievement unlocked: Shoot For The Stars", log.ToString());

		// A crash with no pop-up open turns the machine and its music off and starts the table over.
		Run(3);
		Assert.Null(GameObject.Find("UI_Toast(Clone)"));
		at = log.Length;
		player.CrashAndBurn();
		Run(3);
		string crash = log.ToString().Substring(at);
		Assert.True(player == null);
		Assert.Equal(Scenes.BallLevel, Application.loadedLevelName);
		foreach (string e in new[] { "common/machine_turnoff", "vo/baron/death", "SetParameter music/all_themes BrilliantDisguiseVolume 0", "music/superball_theme PlaySound" })
			Assert.Contains(e, crash);
		Assert.DoesNotContain("ERROR", crash);
	}

	static int Score() { return GameObject.FindGameObjectWithTag("scoreKeeper").GetComponent<ScoreData>().score; }

	static GameObject Ball() { return GameObject.FindGameObjectWithTag("soccerball"); }

	// Puts the ball in a trigger for a moment, then back in the middle.
	static void Touch(GameObject target)
	{
		Ball().transform.position = target.transform.position;
		Run(0.1f);
		Ball().transform.position = Vector3.zero;
		Run(0.2f);
	}

	static GameObject ActiveWallGoal()
	{
		foreach (GameObject g in GameObject.Find("WallGoals").GetComponent<GoalArray>().goals) if (g.activeSelf) return g;
		return null;
	}

	[Fact]
	public void ABallRoundLaunchesScoresKillsBarriersAndRunsASuperball()
	{
		StartBallRound();
		Assert.Equal(Scenes.BallLevel, Application.loadedLevelName);
		Assert.Null(Ball());
		Run(5);
		Assert.NotNull(Ball());
		// The dots would end the round before the stars are lit.
		GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>().MakeInvincible(60);

		// The player rams the resting ball from the right: it flies left, into a bumper.
		Command("tilt 0 0 -1");
		Run(1);
		Command("tilt -0.7 0.7 -0.7");
		Run(0.55f);
		Command("tilt -1 0 0");
		Run(1.5f);
		Assert.Contains("weapon/brimstone_hit_player", log.ToString());
		Assert.Contains("common/pinball_hit", log.ToString());
		Command("tilt -0.7 0 -0.7");

		// A goal scores a point and moves to the other side.
		GoalSwitcher goals = GameObject.Find("SoccerGoals").GetComponent<GoalSwitcher>();
		GameObject goal = goals.goals.Find(g => g.activeSelf);
		int score = Score();
		Touch(goal);
		Assert.Equal(score + 1, Score());
		Assert.False(goal.activeSelf);
		Assert.Single(goals.goals.FindAll(g => g.activeSelf));

		// Three hits kill a barrier for its points, with a pop-out.
		PinBarrier barrier = PinBarrier.AllBarriers.Find(b => b.IsSpawned && b.health == 3);
		GameObject target = barrier.gameObject;
		score = Score();
		for (int i = 0; i < 3; i++) Touch(target);
		Assert.True(target == null);
		Assert.True(Score() >= score + PinballScoreKeeper.pinBarrierValue);
		Assert.Contains("vo/baron/kill", log.ToString());

		// Twenty wall-goal hits light the stars and make the ball a superball, which ends after its time.
		Run(6);
		List<GameObject> stars = GameObject.Find("BgStars").GetComponent<StarMonitor>().orderedStarList;
		for (int i = 0; i < SuperBallCounter.GoalTriggerAmount - 1; i++) Touch(ActiveWallGoal());
		Run(2);
		Assert.Equal(9, stars.FindAll(s => s.activeSelf).Count);
		Touch(ActiveWallGoal());
		Assert.True(Ball().GetComponent<SoccerBall>().InPlowMode());
		Assert.Null(ActiveWallGoal());
		Assert.Equal(stars.Count, stars.FindAll(s => s.activeSelf).Count);
		Run(5);
		Assert.False(Ball().GetComponent<SoccerBall>().InPlowMode());
		Assert.Empty(stars.FindAll(s => s.activeSelf));
	}

	// Goal progress starting over (as the ball launcher starts it) while stars are lit keeps them lit and
	// the hits counting: the next wall hits still fire a star beam.
	[Fact]
	public void GoalProgressStartingOverKeepsTheLitStarsAndTheHitsCounting()
	{
		StartBallRound();
		Run(6);
		GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>().MakeInvincible(100);
		for (int i = 0; i < 6; i++) Touch(ActiveWallGoal());
		Run(2);
		List<GameObject> stars = GameObject.Find("BgStars").GetComponent<StarMonitor>().orderedStarList;
		Assert.Equal(3, stars.FindAll(s => s.activeSelf).Count);
		SuperBallCounter.GoalTriggers = 0;
		int at = log.Length;
		GameObject wall = ActiveWallGoal();
		for (int i = 0; i < 3; i++)
		{
			Ball().transform.position = wall.transform.position;
			Run(0.05f);
			Ball().transform.position = Vector3.zero;
			Run(0.05f);
		}
		Assert.Contains("weapon/starbeam", log.ToString(at, log.Length - at));
		Assert.DoesNotContain("ERROR", log.ToString(at, log.Length - at));
		Assert.Equal(3, stars.FindAll(s => s.activeSelf).Count);
	}

	// Each barrier once spawned, with the player out of the dots' reach.
	List<PinBarrier> BallRoundWithBarriers()
	{
		StartBallRound();
		Run(6);
		GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>().MakeInvincible(100);
		Assert.Equal(3, PinBarrier.AllBarriers.FindAll(b => b.IsSpawned).Count);
		return new List<PinBarrier>(PinBarrier.AllBarriers);
	}

	[Fact]
	public void OnlyAnUnbrokenRunOfHitsOnOneBarrierIsPerfect()
	{
		List<PinBarrier> barriers = BallRoundWithBarriers();
		List<string> links = new List<string>();
		Callback<ComboChainLink> onLink = l => links.Add(l.LinkName);
		Messenger<ComboChainLink>.AddListener("comboLinkAdded", onLink);
		Touch(barriers[0].gameObject);
		Touch(barriers[1].gameObject);
		for (int i = 0; i < 2; i++) Touch(barriers[0].gameObject);
		Assert.DoesNotContain("Perfect", links);
		int score = Score();
		for (int i = 0; i < 3; i++) Touch(barriers[2].gameObject);
		Messenger<ComboChainLink>.RemoveListener("comboLinkAdded", onLink);
		Assert.Contains("Perfect", links);
		Assert.True(Score() >= score + PinballScoreKeeper.pinBarrierValue + PinballScoreKeeper.perfectBonusValue);
	}

	[Fact]
	public void ThreeQuickWallHitsFireAStarBeamThatKillsTheBarriersInItsWay()
	{
		List<PinBarrier> barriers = BallRoundWithBarriers();
		GameObject wall = ActiveWallGoal();
		Ball().transform.position = wall.transform.position;
		for (int i = 0; i < 3; i++)
		{
			Run(0.05f);
			Ball().transform.position = Vector3.zero;
			Run(0.05f);
			Ball().transform.position = wall.transform.position;
		}
		Run(0.5f);
		Assert.Contains("weapon/starbeam", log.ToString());
		Assert.Contains(barriers, b => b == null);
		foreach (PinBarrier b in barriers)
			Assert.Equal(Mathf.Abs(b.transform.position.x - wall.transform.position.x) < 0.9f, b == null);
	}

	[Fact]
	public void TheWallGoalsSwapBetweenMinGoalsAndMaxGoals()
	{
		StartBallRound();
		GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>().MakeInvincible(100);
		GoalArray walls = GameObject.Find("WallGoals").GetComponent<GoalArray>();
		List<int> counts = new List<int>();
		for (int i = 0; i < 12; i++)
		{
			Run(walls.switchInterval);
			counts.Add(walls.goals.FindAll(g => g.activeSelf).Count);
		}
		Assert.Equal(walls.minGoals, counts.Min());
		Assert.Equal(walls.maxGoals, counts.Max());
	}

	[Fact]
	public void TheWeightedSwitchHumsWhileThePlayerStandsOnIt()
	{
		StartBallRound();
		Run(4);
		Animation pad = GameObject.Find("WeightedSwitch").GetComponent<Animation>();
		Command("tilt -0.7 -0.7 -0.7");
		Run(1.5f);
		Assert.True(pad["hum"].enabled);
		Command("tilt -0.7 0.7 -0.7");
		Run(0.6f);
		Assert.True(pad["release"].enabled);
		Assert.False(pad["hum"].enabled);
	}

	// A ball table's point label that absorbs one that had absorbed others keeps all their values.
	[Fact]
	public void APointLabelAbsorbingAStackedOneKeepsItsStack()
	{
		StartBallRound();
		foreach (int points in new[] { 100, 200, 300 })
		{
			Messenger<int, Vector3>.Invoke(PinballScoreKeeper.SCORE_ADD, points, new Vector3(1, 1, 0));
			Run(0.05f);
		}
		Assert.Contains(Resources.FindObjectsOfTypeAll(typeof(tk2dTextMesh)), t => t.name == "PointPopOut(Clone)" && ((tk2dTextMesh)t).text == "300\n200\n100");
	}
}

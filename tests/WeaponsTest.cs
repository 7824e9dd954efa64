using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Pick-ups in a round and each weapon, from the start with the host's commands.
public class WeaponsTest : GameTest
{
	ScoreData score;

	// A round past its countdown with no waves, pick-ups or dots left, and an unkillable player.
	void QuietRound()
	{
		Run(1);
		Command("click Classic");
		Run(1);
		Command("click Start");
		Run(7);
		Object.Destroy(GameObject.Find("WaveSpawners(Clone)"));
		Object.Destroy(GameObject.Find("PickUpMonitor(Clone)"));
		foreach (GameObject p in GameObject.FindGameObjectsWithTag("pickUp"))
			p.GetComponent<PickUp>().Pop();
		CollisionResolver.Instance.ClearAllEnemies();
		GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>().MakeInvincible(1000);
		score = GameObject.FindGameObjectWithTag("scoreKeeper").GetComponent<ScoreData>();
		Run(0.1f);
	}

	// Five dots around the player, run until they are active.
	static List<EnemyDotAI> Dots()
	{
		List<EnemyDotAI> dots = new List<EnemyDotAI>();
		foreach (Vector3 at in new[] { new Vector3(1, 0, 0), new Vector3(-1, 0, 0), new Vector3(0, 1, 0), new Vector3(0.5f, 0.5f, 0), new Vector3(3, 2, 0) })
			dots.Add(EnemyDotAI.CreateEnemyDot(at).GetComponent<EnemyDotAI>());
		Run(2.1f);
		return dots;
	}

	// The pick-up drifts onto the player.
	static void Collect(string name)
	{
		Object.Instantiate(Engine.Prefab("Weapons/" + name + "PickUp"), GameObject.FindGameObjectWithTag("Player").transform.position, Quaternion.identity);
		Run(0.05f);
	}

	[Fact]
	public void PickUpsAppearInTheRoundAndTheOneTheTiltedPlayerTouchesGivesItsWeapon()
	{
		Run(1);
		Command("click Classic");
		Run(1);
		Command("click Start");
		Run(4);
		Assert.Empty(GameObject.FindGameObjectsWithTag("pickUp"));
		Command("tilt 0.5 0 -0.7");
		Run(0.5f);
		GameObject[] pickUps = GameObject.FindGameObjectsWithTag("pickUp");
		Assert.Equal(2, pickUps.Length);
		Assert.Equal("AtomicShield", pickUps[0].GetComponentInChildren<UILabel>().text);
		Assert.True((pickUps[0].transform.position - new Vector3(2, 0, 0)).magnitude < 0.5f);
		Run(0.5f);
		Assert.False(pickUps[0]);
		Assert.Equal(1, AtomicShield.SHIELD_COUNT);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("pickUp").Length);
	}

	[Theory]
	[InlineData("Nuke", "NukeExplosion(Clone)", true)]
	[InlineData("Snipe", "SnipeExplosion(Clone)", false)]
	[InlineData("Airbag", "AirbagPickUp(Clone)", false)]
	[InlineData("AtomicShield", "AtomicShield(Clone)", true)]
	[InlineData("StickyShield", "StickyShield(Clone)", true)]
	[InlineData("Brimstone", "Brimstone(Clone)", true)]
	[InlineData("Longshot", "LongshotCharge(Clone)", true)]
	[InlineData("Mace", "Mace(Clone)", true)]
	[InlineData("MarkNExecute", "MarkNExecute(Clone)", true)]
	[InlineData("PlanetCracker", "PlanetCracker(Clone)", true)]
	[InlineData("MagicMissile", "MagicMissileBlue", true)]
	public void AWeaponKillsDotsForScoreAndComboThenEnds(string pickUp, string weapon, bool reportsItsEnd)
	{
		QuietRound();
		List<EnemyDotAI> dots = Dots();
		int finished = 0;
		Callback<GameObject> onFinished = g => finished++;
		Messenger<GameObject>.AddListener("weaponFinished", onFinished);
		Collect(pickUp);
		Assert.NotNull(GameObject.Find(weapon));
		Run(12);
		Messenger<GameObject>.RemoveListener("weaponFinished", onFinished);
		int killed = dots.FindAll(d => !d.gameObject.activeSelf).Count;
		Assert.True(killed > 0);
		Assert.True(score.score >= killed && score.currentCombo > killed);
		Assert.Null(GameObject.Find(weapon));
		Assert.Equal(reportsItsEnd, finished > 0);
		Assert.Equal(1, TimeManager.timeScale);
	}

	// The longshot's two charges count their kills on the one counter that its arbiter's end reports.
	[Theory]
	[InlineData("Nuke")]
	[InlineData("Longshot")]
	public void AWeaponsEndPopsOutTheMultiplierItsKillsAdded(string pickUp)
	{
		QuietRound();
		List<EnemyDotAI> dots = Dots();
		Collect(pickUp);
		Assert.True(Until(() => PoppedOutKills(dots), 5));
	}

	// Some dots are dead and a pop-out shows their count as the multiplier.
	static bool PoppedOutKills(List<EnemyDotAI> dots)
	{
		int killed = dots.FindAll(d => !d.gameObject.activeSelf).Count;
		return killed > 0 && System.Array.Exists(Resources.FindObjectsOfTypeAll(typeof(tk2dTextMesh)), t => t.name == "PopOut(Clone)" && ((tk2dTextMesh)t).text == "x" + killed);
	}

	[Fact]
	public void TheShieldsCostumeFacesThePlayersHeadingAndTearsOffWhenTheShieldEnds()
	{
		QuietRound();
		Collect("AtomicShield");
		Command("tilt 0.5 0 -0.7");
		Run(0.5f);
		DotCostumeStateMachine costume = Find<DotCostumeStateMachine>("Costume");
		Assert.Equal(DotCostumeState.East, costume.currentState);
		Assert.True(costume.animation["wpn_BrilliantDisguise_E"].enabled);
		Command("tilt 0 1 0");
		Run(0.5f);
		Assert.Equal(DotCostumeState.North, costume.currentState);
		Assert.Equal(90, costume.GetComponent<Animator>().GetFloat("angle"), 1);
		Run(7.5f);
		Assert.Null(GameObject.Find("Costume"));
		Assert.NotNull(GameObject.Find("Scorch(Clone)"));
	}

	[Fact]
	public void SlowMotionSlowsTimeThenBringsItBack()
	{
		QuietRound();
		Collect("SlowMo");
		Run(0.5f);
		Assert.InRange(Time.timeScale, 0.4f, 0.45f);
		Assert.Equal(Time.timeScale * 0.0166667f, Time.fixedDeltaTime, 5);
		// The longshot's camera shake ends during the slow motion and leaves its recovery be.
		Collect("Longshot");
		Run(6);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void MagicMissilesFanOutEvenlyAboutTheHeading()
	{
		QuietRound();
		Command("tilt 0.5 0 -0.7");
		Run(0.2f);
		Collect("MagicMissile");
		List<float> angles = new List<float>();
		foreach (ShotgunPellet p in Resources.FindObjectsOfTypeAll(typeof(ShotgunPellet)))
			if (p.gameObject.activeInHierarchy)
				angles.Add(Mathf.Atan2(p.Direction.y, p.Direction.x) * Mathf.Rad2Deg);
		angles.Sort();
		Assert.Equal(new[] { -15f, 0f, 15f }, angles.ConvertAll(a => System.MathF.Round(a)));
	}

	[Fact]
	public void AFlungDotKeepsItsSpeedWhileStillInsideTheCatapult()
	{
		QuietRound();
		EnemyDotAI dot = Dots()[0];
		Object.Instantiate(Engine.Prefab("Weapons/Catapult"), new Vector3(0.5f, 0, 0), Quaternion.identity);
		Run(0.05f);
		CatapultedEnemy flung = dot.GetComponent<CatapultedEnemy>();
		float speed = flung.speed;
		Run(0.05f);
		Assert.True(flung.enabled && flung.speed < speed);
	}

	// A dot flung by a catapult that does not kill on impact stops at the wall it reaches.
	[Fact]
	public void ADotFlungWithoutKillingStopsAtTheWall()
	{
		QuietRound();
		EnemyDotAI dot = Dots()[0];
		GameObject catapult = (GameObject)Object.Instantiate(Engine.Prefab("Weapons/Catapult"), new Vector3(0.5f, 0, 0), Quaternion.identity);
		catapult.GetComponent<CatapultCollider>().killOnImpact = false;
		float farthest = float.MinValue;
		for (int i = 0; i < 60; i++)
		{
			Run(1 / 60f);
			farthest = Mathf.Max(farthest, dot.transform.position.x + dot.enemyRadius);
		}
		Assert.True(dot.gameObject.activeSelf);
		Assert.True(farthest <= dot.boundary.Right + 0.01f);
	}

	// A weapon switched off and on again still credits its kills to its own counter.
	[Fact]
	public void AWeaponSwitchedOffAndOnStillCountsItsKills()
	{
		QuietRound();
		List<EnemyDotAI> dots = Dots();
		Collect("Nuke");
		GameObject nuke = GameObject.Find("NukeExplosion(Clone)");
		nuke.SetActive(false);
		nuke.SetActive(true);
		Assert.True(Until(() => PoppedOutKills(dots), 5));
	}

	// The combo's banner that is still growing when the combo ends shrinks away and stays down.
	[Fact]
	public void TheComboBannerShrinksAwayWhenTheComboEndsWhileItGrows()
	{
		QuietRound();
		ComboMonitor.Instance.AddLink(new ComboChainLink("Kill"));
		Run(0.2f);
		ComboMonitor.Instance.EndCombo();
		Run(1.5f);
		Assert.True(GameObject.Find("HUD").transform.localScale.x < 0.1f);
	}

	// Two lasers cancelled together turn their hum, music layer and cinematic filter off.
	[Fact]
	public void TwoLasersCancelledTogetherTurnTheFilterOff()
	{
		QuietRound();
		Collect("Longshot");
		Collect("Longshot");
		Run(0.5f);
		Assert.True(CinematicFilter.IsCinematicFilterOn());
		int finished = 0;
		Callback<GameObject> onFinished = g => finished++;
		Messenger<GameObject>.AddListener("weaponFinished", onFinished);
		Messenger.Invoke("cancelAllDualLasers");
		Run(1.5f);
		Messenger<GameObject>.RemoveListener("weaponFinished", onFinished);
		Assert.False(CinematicFilter.IsCinematicFilterOn());
		Assert.Contains("weapon/dual_laser_hum StopSound", log.ToString());
		Assert.Equal(2, finished);
	}

	// A marker tracer fetched again from the pool after it faded out shows at full alpha.
	[Fact]
	public void AReusedMarkerTracerStartsOpaque()
	{
		QuietRound();
		GameObject first = MarkerTracer.GetMarkerTracer();
		Run(0.5f);
		Assert.False(first.activeSelf);
		GameObject again = MarkerTracer.GetMarkerTracer();
		Assert.Same(first, again);
		Run(1 / 60f);
		Assert.True(again.GetComponent<tk2dSprite>().color.a > 0.9f);
	}

	// Dots painted by the mark-and-execute that is cleaned up before it executes them collide again.
	[Fact]
	public void CleaningUpTheMarkingLetsItsPaintedDotsCollideAgain()
	{
		QuietRound();
		List<EnemyDotAI> dots = Dots();
		Collect("MarkNExecute");
		Run(0.5f);
		Assert.True(dots.Exists(d => d.skipCollisionResolution));
		Find<MarknExecuteManager>("MarkNExecute(Clone)").CleanUp();
		Run(0.1f);
		Assert.False(dots.Exists(d => d.skipCollisionResolution));
	}
}

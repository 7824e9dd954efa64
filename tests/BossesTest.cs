#pragma warning disable xUnit1026 // both theories share one table of the bosses
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Each boss as the boss level's gauntlet sends it: the intro, its attack on the player, its end.
public class BossesTest : GameTest
{
	readonly List<string> heard = new List<string>();

	// The boss level from the start, as its level-select button sets it, with the gauntlet sending `boss` only.
	void BossLevel(string boss)
	{
		// Game clocks an earlier test may have left mid-freeze.
		TimeManager.timeScale = 1;
		Freezer.ClearFreezeStack();
		foreach (string name in new[] { "BossSpawned", "dotValueMultipliedPopOut", "PlayerCrashedAndBurned" })
		{
			Messenger.AddListener(name, () => heard.Add(name));
		}
		Run(1);
		UIState.Instance.LevelToLoad = "DotBotFortress";
		ScreenManager.instance.AddScreen("UI_AssumeThePosition");
		Run(1);
		Command("click Start");
		// The game starts the fortress's spawners as the countdown ends; their waves would end the round first.
		Assert.True(Until(() => GameObject.Find("GauntletEncounterSpawner") != null, 6));
		Object.Destroy(GameObject.Find("WaveSpawners(Clone)"));
		Find<GauntletEncounterSpawner>("GauntletEncounterSpawner").encounterWavePrefabs = new List<GameObject> { Engine.Prefab("Bosses/" + boss + "Encounter") };
	}

	public static readonly TheoryData<string, string, bool> Bosses = new TheoryData<string, string, bool>
	{
		{ "Axe", "Blade", false }, { "Crate", "Crate", false }, { "Cannon", "Hull", true }, { "Spout", "SpoutBoss(Clone)", false },
		{ "DotBomb", "DotBombBoss(Clone)", true }, { "LaserCannon", "Turret", true }, { "DotCannon", "Turret", true },
		{ "Ninja", "NinjaBoss(Clone)", false }, { "HungryDot", "HungryDotBoss(Clone)", true },
	};

	// The intro's iris closed on the arena through the freeze; then it emptied the arena and opened the
	// iris on the player to the boss theme; then the boss runs on game time.
	void Encounter(string boss)
	{
		BossLevel(boss);
		Assert.True(Until(() => GameObject.Find("BossIntro(Clone)") != null, 12));
		Assert.True(Until(() => Find<IrisMesh>("BossIntro(Clone)").irisSize == 0.5f, 3));
		Assert.Equal(0, TimeManager.timeScale);
		Assert.True(Until(() => BossSpawnHandler.BOSS_COUNT > 0, 12));
		Assert.Equal(0, TimeManager.timeScale);
		Assert.Empty(CollisionResolver.Instance.allEnemies);
		Assert.True(Camera.main.GetComponent<IrisZoom>().enabled);
		Assert.Contains("music/boss_theme", log.ToString());
		Assert.True(Until(() => TimeManager.timeScale == 1, 5));
		Assert.Null(GameObject.Find(boss + "Encounter(Clone)"));
	}

	// Survived, each boss ends its own way: into dots, or blown to a wreck; then the boss music goes.
	[Theory]
	[MemberData(nameof(Bosses))]
	public void EachBossIsDefeated(string boss, string killer, bool wrecked)
	{
		Encounter(boss);
		GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>().MakeInvincible(60);
		bool wreck = false, sweptBack = false;
		float low = 90;
		Assert.True(Until(() =>
		{
			wreck |= GameObject.Find("Wreck(Clone)") != null;
			// The spout's nozzle turns back at both edges of its sweep.
			GameObject nozzle = GameObject.Find("Nozzle");
			float z = nozzle != null ? nozzle.transform.localRotation.eulerAngles.z : 90;
			low = Mathf.Min(low, z);
			sweptBack |= low < 65 && z > 100;
			return BossSpawnHandler.BOSS_COUNT == 0;
		}, 20));
		Assert.Contains("dotValueMultipliedPopOut", heard);
		Assert.Equal(wrecked, wreck);
		Assert.Equal(boss == "Spout", sweptBack);
		// The bosses that are not wrecked leave their dots on the arena.
		if (!wrecked) Assert.NotEmpty(CollisionResolver.Instance.allEnemies);
		Assert.DoesNotContain("PlayerCrashedAndBurned", heard);
	}

	[Theory]
	[MemberData(nameof(Bosses))]
	public void EachBossHurtsThePlayer(string boss, string killer, bool wrecked)
	{
		Encounter(boss);
		Run(0.2f);
		GameObject.FindGameObjectWithTag("Player").transform.position = GameObject.Find(killer).transform.position;
		Run(0.2f);
		Assert.Contains("PlayerCrashedAndBurned", heard);
	}

	// Game over ends the fortress's spawners: no boss comes after it.
	[Fact]
	public void NoBossComesAfterGameOver()
	{
		BossLevel("Axe");
		GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>().CrashAndBurn();
		Run(10);
		Assert.True(GameFlowControl.IsGameOver);
		Assert.DoesNotContain("BossSpawned", heard);
	}

	// The ninja flings its ring of dots outward, away from itself.
	[Fact]
	public void TheNinjaFlingsItsDotsAwayFromIt()
	{
		Encounter("Ninja");
		GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>().MakeInvincible(60);
		Transform ninja = GameObject.Find("NinjaBoss(Clone)").transform;
		TurretShotEnemy shot = null;
		Assert.True(Until(() => (shot = System.Array.Find(CollisionResolver.Instance.allEnemies, e => e.GetComponent<TurretShotEnemy>().enabled)?.GetComponent<TurretShotEnemy>()) != null, 10));
		Assert.True(Vector3.Dot(shot.direction, shot.transform.position - ninja.position) > 0);
	}

	// Its weak point gives 3 s in: the crate is knocked up and drops its jewels, its fuse still burning.
	[Fact]
	public void TheCratesWeakPointGivesJewels()
	{
		Encounter("Crate");
		GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>().MakeInvincible(60);
		Assert.True(Until(() => GameObject.Find("Jewel") != null, 4));
		Assert.True(Find<Rigidbody>("Crate").velocity.y > 2);
		Assert.Empty(CollisionResolver.Instance.allEnemies);
	}

	// The fortress's floor switch cranks its door open while the player stands on it, and the player
	// leaving (not each of its colliders) starts it closing once.
	[Fact]
	public void TheFloorSwitchCranksTheDoorForThePlayer()
	{
		BossLevel("Axe");
		GameObject.Find("GauntletEncounterSpawner").SetActive(false);
		PlayerControl player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>();
		player.MakeInvincible(60);
		player.transform.position = GameObject.Find("FloorSwitch").transform.position;
		Run(2);
		AnimationState open = Find<Animation>("CrankDoor")["Open"];
		Assert.True(open.normalizedTime > 0.4f);
		int at = log.Length;
		player.transform.position = Vector3.zero;
		Run(2);
		Assert.True(open.normalizedTime < 0.3f);
		Assert.Single(Regex.Matches(log.ToString(at, log.Length - at), "switch_hit_up PlaySound"));
	}
}

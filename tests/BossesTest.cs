#pragma warning disable xUnit1026 // both theories share one table of the bosses
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Issue 8: each boss as the boss level's gauntlet sends it: the intro, its attack on the player, its end.
public class BossesTest : GameTest
{
	readonly List<string> heard = new List<string>();

	// The boss level from the start, as its level-select button sets it, with the gauntlet sending `boss` only.
	void BossLevel(string boss)
	{
		// Game clocks an earlier test may have left mid-freeze.
		TimeManager.timeScale = 1;
		Freezer.ClearFreezeStack();
		foreach (string e in new[] { "BossSpawned", "dotValueMultipliedPopOut", "PlayerCrashedAndBurned" })
		{
			string name = e;
			Messenger.AddListener(name, () => heard.Add(name));
		}
		Run(1);
		UIState.Instance.LevelToLoad = "DotBotFortress";
		ScreenManager.instance.AddScreen("UI_AssumeThePosition");
		Run(1);
		Command("click Start");
		Run(3);
		Find<GauntletEncounterSpawner>("GauntletEncounterSpawner").encounterWavePrefabs = new List<GameObject> { Engine.Prefab("Bosses/" + boss + "Encounter") };
	}

	static bool Until(Func<bool> done, float seconds)
	{
		for (float t = 0; t < seconds && !done(); t += 0.1f)
			Run(0.1f);
		return done();
	}

	public static readonly TheoryData<string, string, bool> Bosses = new TheoryData<string, string, bool>
	{
		{ "Axe", "Blade", false }, { "Crate", "Crate", false }, { "Cannon", "Hull", true }, { "Spout", "SpoutBoss(Clone)", false },
		{ "DotBomb", "DotBombBoss(Clone)", true }, { "LaserCannon", "Turret", true }, { "DotCannon", "Turret", true },
		{ "Ninja", "NinjaBoss(Clone)", false }, { "HungryDot", "HungryDotBoss(Clone)", true },
	};

	// The intro froze the round, emptied the arena and opened the iris on the player to the boss theme;
	// then the boss runs on game time.
	void Encounter(string boss)
	{
		BossLevel(boss);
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
		bool dots = false, wreck = false;
		Assert.True(Until(() =>
		{
			dots |= CollisionResolver.Instance.allEnemies.Length > 0;
			wreck |= GameObject.Find("Wreck(Clone)") != null;
			return BossSpawnHandler.BOSS_COUNT == 0;
		}, 20));
		Assert.Contains("dotValueMultipliedPopOut", heard);
		Assert.Equal(wrecked, wreck);
		Assert.True(dots || wrecked);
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
}

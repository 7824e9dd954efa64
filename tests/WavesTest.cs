/*
 * Plays Classic rounds with the tutorial marked done and the player made invincible, then checks
 * waves, gems, freezing and spawner gates. Most tests clear the wave spawners and enemies first,
 * so only the objects they create act during the run. Count tallies enabled components on active
 * objects; Resources.FindObjectsOfTypeAll also returns inactive objects, so Count filters them
 * out. Time moves forward through Run or Engine.Step, and each duration is picked to land on one
 * side of the delay being checked.
 */
using System.Collections.Generic;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

// The waves, gems and freeze: each from the start with the host's commands.
public class WavesTest : GameTest
{
	// Classic from the main menu, the tutorial done; the player cannot die.
	void StartClassic()
	{
		// The tutorial flag is set before the menu loads, and the assert below checks that Start
		// then leads to the Classic level.
		PlayerPrefs.SetInt("tutcomplete", 1);
		Run(1);
		Command("click Classic");
		Run(1);
		Command("click Start");
		Run(3);
		Assert.Equal("Classic", Application.loadedLevelName);
		GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>().MakeInvincible(1000);
	}

	/// <summary>
	/// FindObjectsOfTypeAll also finds inactive and prefab objects, so only enabled components in
	/// the active hierarchy are counted.
	/// </summary>
	static int Count<T>() where T : Behaviour
	{
		int n = 0;
		foreach (T t in Resources.FindObjectsOfTypeAll(typeof(T)))
			if (t.gameObject.activeInHierarchy && t.enabled) n++;
		return n;
	}

	[Fact]
	public void ClassicSendsEveryWaveTypeAndTheDotsTakeTheirStates()
	{
		StartClassic();
		HashSet<string> seen = new HashSet<string>();
		System.Type[] watched = { typeof(EnemyFollowPath), typeof(EnemyMoveToPoint), typeof(EnemyViralState), typeof(CapturedEnemy),
			typeof(TurretShotEnemy), typeof(EnemySkewer), typeof(SkewerWarningSign), typeof(Pointonium), typeof(EnemyTurretControl), typeof(NinjaLauncher) };
		// The scene is sampled after every one of the 4,800 single steps, so a wave or dot state
		// that lasts only briefly is still recorded.
		for (int i = 0; i < 60 * 80; i++)
		{
			Engine.Step();
			foreach (GameObject go in Resources.FindObjectsOfTypeAll(typeof(GameObject)))
				if (go.activeInHierarchy && go.name.EndsWith("(Clone)")) seen.Add(go.name.Replace("(Clone)", ""));
			foreach (System.Type t in watched)
				foreach (Behaviour b in Resources.FindObjectsOfTypeAll(t))
					if (b.gameObject.activeInHierarchy && b.enabled) seen.Add(t.Name);
		}
		// The last entry has its suffix stripped before the lookup, the same as the names stored
		// above.
		foreach (string wave in new[] { "EnemyWaveRandom", "EnemyWaveCircle", "EnemyWaveLine", "EnemyWave", "EnemyWaveContainer", "EnemyWaveSplitter",
			"EnemyWaveSnakes", "EnemyWaveViral", "EnemyWaveTrailPlayer", "EnemyWaveInvade", "EnemyWaveCirclePulse", "EnemyWaveSkewers",
			"SkewerWaveGauntlet", "EnemyWaveSpiral", "EnemyWaveNinjaCircle", "EnemyWaveCustomEnemy", "LandingSite", "PointoniumWave",
			"PointoniumCannon", "SingleEnemySpawner(Clone)" })
			Assert.True(seen.Contains(wave.Replace("(Clone)", "")), wave);
		foreach (System.Type t in watched)
			Assert.True(seen.Contains(t.Name), t.Name);
	}

	[Fact]
	public void AGemThePlayerTouchesAddsItsValueToTheScore()
	{
		StartClassic();
		GameFlowControl.ClearWaveSpawners();
		CollisionResolver.Instance.ClearAllEnemies();
		Vector3 near = GameObject.FindGameObjectWithTag("Player").transform.position + new Vector3(1, 0, 0);
		// A gem made with true raises the score from 0 to 20; the same call with false adds only
		// 1, as the two asserts below check.
		Pointonium.CreatePointonium(true, near, 5, Vector3.zero, Vector3.zero);
		// After half a second the gem has not yet reached the player one unit away.
		Run(0.5f);
		Assert.Equal("0", GameObject.Find("Score").GetComponent<UILabel>().text);
		Run(1);
		Assert.Equal("20", GameObject.Find("Score").GetComponent<UILabel>().text);
		Pointonium.CreatePointonium(false, near, 5, Vector3.zero, Vector3.zero);
		Run(1.5f);
		Assert.Equal("21", GameObject.Find("Score").GetComponent<UILabel>().text);
	}

	[Fact]
	public void AFreezeFrameStopsTheGameClockAndItsListenersForItsTime()
	{
		StartClassic();
		Run(4.5f);
		GameObject body = new GameObject("Body");
		Rigidbody rb = body.AddComponent<Rigidbody>();
		rb.velocity = Vector3.right;
		rb.useGravity = false;
		// These listeners react to the freeze: the body turns kinematic and the sprite animator
		// pauses, and both are undone afterwards.
		body.AddComponent<FreezePhysicsListener>();
		tk2dSpriteAnimator sprite = new GameObject("Sprite").AddComponent<FreezeSpriteAnimatorListener>().GetComponent<tk2dSpriteAnimator>();
		GameObject dot = CollisionResolver.Instance.allEnemies[0];
		// A one-second freeze: it holds at 0.6 seconds and has been released by 2.1 seconds, with
		// the body's velocity back to Vector3.right.
		FreezeFrameScript.FreezeGame(1);
		Run(0.1f);
		// The position is sampled 0.1 seconds in, once the freeze has taken hold, so any later
		// movement of the dot shows.
		Vector3 held = dot.transform.position;
		Run(0.5f);
		Assert.Equal(0, TimeManager.timeScale);
		Assert.True(Freezer.IsFrozen && rb.isKinematic && sprite.Paused);
		Assert.Equal(held, dot.transform.position);
		Run(1.5f);
		Assert.Equal(1, TimeManager.timeScale);
		Assert.False(Freezer.IsFrozen || rb.isKinematic || sprite.Paused);
		Assert.Equal(Vector3.right, rb.velocity);
		Assert.NotEqual(held, dot.transform.position);
	}

	// A spawner's gates, its JSON state across a retry, and the PlayMaker gate and wait actions.
	[Fact]
	public void SpawnerGatesResumeAfterTheLastCheckpointAndPlayMakerAdvancesThem()
	{
		StartClassic();
		GameFlowControl.ClearWaveSpawners();
		Run(0.1f);
		SpawnerComponent spawner = Engine.Prefab("Waves/WaveSpawners").GetComponent<SpawnerComponent>();
		// Gate 0 becomes a checkpoint, the old gate 1 is moved to the end of the list, and gate 1
		// becomes a single spawn taken from gate 0's list.
		spawner.gateList[0].checkpointGate = true;
		spawner.gateList.Add(spawner.gateList[1]);
		spawner.gateList[1] = new SpawnerComponent.SpawnerGate { spawnCount = 1, spawnList = spawner.gateList[0].spawnList.GetRange(0, 1) };
		// The copy is made after the prefab is edited, so it carries the edited gates.
		SpawnerComponent copy = ((GameObject)Object.Instantiate(spawner.gameObject)).GetComponent<SpawnerComponent>();
		Run(1.1f);
		Assert.Equal(1, Count<EnemyWaveRandom>());
		Run(8);
		Assert.Equal(0, (int)copy.SerializeToJSON()["gateIndex"]);
		// For a saved gate index of 2, the last checkpoint before it is gate 0, so the copy
		// resumes at gate 1 with its spawn index reset to 0.
		copy.DeserializeFromJSON(TinyJSON.JSON.Load("{\"gateIndex\":2,\"spawnIndex\":3,\"spawnedUnits\":5}"));
		Assert.Equal(1, (int)copy.SerializeToJSON()["gateIndex"]);
		Assert.Equal(0, (int)copy.SerializeToJSON()["spawnIndex"]);
		// The advance-gate action moves the copy from gate 1 to gate 2, as the check after the
		// next run shows.
		copy.gameObject.AddComponent<PlayMakerFSM>().actions.Add(new SYVEVOAdvanceGate { delayForInitialSpawn = 0.5f });
		PlayMakerFSM fsm = copy.gameObject.AddComponent<PlayMakerFSM>();
		fsm.actions.Add(new SYVEVOWait { timeToWait = 1 });
		Run(0.1f);
		Assert.Equal(2, (int)copy.SerializeToJSON()["gateIndex"]);
		Assert.False(fsm.Finished);
		// While the game time scale is 0, the one-second wait does not move forward over two
		// seconds; after the scale goes back to 1, one second finishes it.
		TimeManager.timeScale = 0;
		Run(2);
		Assert.False(fsm.Finished);
		TimeManager.timeScale = 1;
		Run(1);
		Assert.True(fsm.Finished);
	}

	// A load before a spawner's first checkpoint, or just after one, restarts the saved gate from its start.
	[Fact]
	public void ALoadBeforeOrJustAfterACheckpointRestartsItsGate()
	{
		SpawnerComponent spawner = Engine.Prefab("Waves/WaveSpawners").GetComponent<SpawnerComponent>();
		// The checkpoint is inserted at index 1, so gate 0 lies before the first checkpoint and
		// gate 2 comes just after it.
		spawner.gateList.Insert(1, new SpawnerComponent.SpawnerGate { checkpointGate = true, spawnCount = 1, spawnList = spawner.gateList[0].spawnList });
		SpawnerComponent copy = ((GameObject)Object.Instantiate(spawner.gameObject)).GetComponent<SpawnerComponent>();
		foreach (int gate in new[] { 0, 2 })
		{
			// In both cases the gate index survives the load, while the spawn index and spawned
			// units go back to 0.
			copy.DeserializeFromJSON(TinyJSON.JSON.Load("{\"gateIndex\":" + gate + ",\"spawnIndex\":3,\"spawnedUnits\":5}"));
			Assert.Equal(gate, (int)copy.SerializeToJSON()["gateIndex"]);
			Assert.Equal(0, (int)copy.SerializeToJSON()["spawnIndex"]);
			Assert.Equal(0, (int)copy.SerializeToJSON()["spawnedUnits"]);
		}
	}

	// A turret's dots come from the pool, so the collision resolver knows them; waves with a count of 0 still end.
	[Fact]
	public void TurretDotsArePooledEnemiesAndEmptyCountWavesEnd()
	{
		StartClassic();
		GameFlowControl.ClearWaveSpawners();
		CollisionResolver.Instance.ClearAllEnemies();
		Object.Instantiate(Engine.Prefab("Waves/Turret"));
		// After 2.1 seconds the turret has fired exactly one dot, and the resolver lists it
		// because it came from the pool.
		Run(2.1f);
		Assert.Single(CollisionResolver.Instance.allEnemies);
		EnemyWaveCirclePulse pulse = ((GameObject)Object.Instantiate(Engine.Prefab("Waves/EnemyWaveCirclePulse"))).GetComponent<EnemyWaveCirclePulse>();
		// Each wave below is given a zero count, and the checks after Run show that each one still
		// destroys itself.
		pulse.minCircles = 0;
		EnemyWaveSnakes snakes = ((GameObject)Object.Instantiate(Engine.Prefab("Waves/EnemyWaveSnakes"))).GetComponent<EnemyWaveSnakes>();
		snakes.minEnemies = 0;
		EnemyWaveRandom cascade = ((GameObject)Object.Instantiate(Engine.Prefab("Waves/EnemyWaveRandom"))).GetComponent<EnemyWaveRandom>();
		cascade.minEnemies = cascade.maxEnemies = 0;
		SkewerWaveGauntlet gauntlet = ((GameObject)Object.Instantiate(Engine.Prefab("Waves/SkewerWaveGauntlet"))).GetComponent<SkewerWaveGauntlet>();
		gauntlet.minEnemies = gauntlet.maxEnemies = 0;
		gauntlet.cascades = true;
		Run(2);
		// A destroyed Unity object converts to false, so each assert shows that its wave has
		// ended.
		Assert.False(pulse);
		Assert.False(snakes);
		Assert.False(cascade);
		Assert.False(gauntlet);
	}

	// A pulse wave's rings wait out its spawn delay.
	[Fact]
	public void APulseWaveWaitsItsSpawnDelay()
	{
		StartClassic();
		GameFlowControl.ClearWaveSpawners();
		CollisionResolver.Instance.ClearAllEnemies();
		((GameObject)Object.Instantiate(Engine.Prefab("Waves/EnemyWaveCirclePulse"))).GetComponent<EnemyWaveCirclePulse>().spawnDelayInSeconds = 1;
		// Both checks are timed from the instantiation, at 1.2 and 2.2 seconds after it.
		Run(1.2f);
		Assert.Empty(CollisionResolver.Instance.allEnemies);
		Run(1);
		Assert.NotEmpty(CollisionResolver.Instance.allEnemies);
	}

	// A viral dot leaves its state once it has split, its child not yet in it; a blast pushes the dots away, the nearest hardest.
	[Fact]
	public void AViralDotLeavesItsStateAfterItsSplitAndABlastPushesTheNearestDotHardest()
	{
		StartClassic();
		GameFlowControl.ClearWaveSpawners();
		CollisionResolver.Instance.ClearAllEnemies();
		((GameObject)Object.Instantiate(Engine.Prefab("Waves/EnemyWaveViral"))).GetComponent<EnemyWaveViral>().minEnemies = 1;
		Run(3);
		// At three seconds the single viral dot is in its state; two seconds later it has split
		// and neither it nor its child is.
		Assert.Equal(1, Count<EnemyViralState>());
		Run(2);
		Assert.Equal(0, Count<EnemyViralState>());
		Rigidbody[] dots = new Rigidbody[2];
		for (int i = 0; i < 2; i++)
		{
			// The dots sit at x 0.5 and 1.5 on the blast's line y = 2, so both lie to the right of
			// the blast at (0, 2) and within its radius of 2.
			GameObject dot = EnemyDotAI.CreateEnemyDot(new Vector3(0.5f + i, 2, 0));
			// With bounce movement off, only the blast moves the dots.
			dot.GetComponent<EnemyDotAI>().disableBounceMovement = true;
			dot.GetComponent<PhysicsDotBehavior>().AddExplosionForce(10, new Vector3(0, 2, 0), 2);
			dot.GetComponent<EnemyDotAI>().ChangeToState("PhysicsDotBehavior");
			dots[i] = dot.rigidbody;
		}
		Run(0.1f);
		// The nearer dot, at 0.5 from the blast, ends up with the larger rightward velocity; both
		// velocities are positive.
		Assert.True(dots[0].velocity.x > dots[1].velocity.x && dots[1].velocity.x > 0);
	}
}

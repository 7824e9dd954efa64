// The waves: every wave type and spawner a classic level sends, the skewer and gem pool prefabs, and
// the camera's slow motion.
using System.Collections.Generic;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;

public static partial class Scenes
{
	// Every wave type, in the order a classic level first sends them.
	static readonly string[] waveTypes = { "EnemyWaveRandom", "EnemyWaveCircle", "EnemyWaveLine", "EnemyWave", "EnemyWaveContainer",
		"EnemyWaveSplitter", "EnemyWaveSnakes", "EnemyWaveViral", "EnemyWaveTrailPlayer", "EnemyWaveInvade", "EnemyWaveCirclePulse",
		"EnemyWaveSkewers", "SkewerWaveGauntlet", "EnemyWaveSpiral", "EnemyWaveNinjaCircle", "EnemyWaveCustomEnemy", "LandingSite",
		"PointoniumWave", "PointoniumCannon" };

	/// <summary>
	/// Each wave is registered through Wave&lt;T&gt; as a factory under "Waves/" plus its name, so
	/// every setUp below runs on a fresh object whenever that prefab is built. The turret, the
	/// level's spawner, the skewers and the gems are registered after them.
	/// </summary>
	static partial void RegisterWaves()
	{
		Wave<EnemyWaveRandom>("EnemyWaveRandom", 0, 0, w => { w.minEnemies = 6; w.cascades = true; });
		Wave<EnemyWaveCircle>("EnemyWaveCircle", 0, 0, w => { w.minEnemies = 10; w.radius = 2.5f; w.spawnOnPlayer = true; w.allowSpawnsOutsideArena = false; });
		Wave<EnemyWaveLine>("EnemyWaveLine", 0, 0, w => { w.minEnemies = 8; w.point1 = new Vector3(-5, 3, 0); w.point2 = new Vector3(5, 3, 0); w.shootInDirection = true; w.direction = Vector3.down; });
		Wave<EnemyWave>("EnemyWave", 0, 0, w => Markers(w.gameObject, 4, 3, null));
		Wave<EnemyWaveContainer>("EnemyWaveContainer", 0, 0, w => Markers(w.gameObject, 3, 2, typeof(SingleEnemySpawner)));
		Wave<EnemyWaveSplitter>("EnemyWaveSplitter", 0, 0, w => { w.minEnemies = 2; w.cascades = true; });
		Wave<EnemyWaveSnakes>("EnemyWaveSnakes", 0, 0, w => { w.minSnakes = 2; w.minEnemies = 6; w.maxSnakeReach = 2; w.verticesPerSnake = 5; w.delayBetweenCascades = 0.3f; });
		Wave<EnemyWaveViral>("EnemyWaveViral", 0, 0, w => w.minEnemies = 2);
		Wave<EnemyWaveTrailPlayer>("EnemyWaveTrailPlayer", 0, 0, w => { w.minEnemies = 5; w.cascades = true; w.delayBetweenCascades = 0.5f; });
		Wave<EnemyWaveInvade>("EnemyWaveInvade", 0, 0, w => { w.minEnemies = 8; w.cascades = true; w.crossRadius = 1; w.spawnAreas = Areas(w.gameObject, 6.5f); });
		Wave<EnemyWaveCirclePulse>("EnemyWaveCirclePulse", 3, 1.5f, w => { w.minEnemies = 8; w.minCircles = 3; w.delayBetweenCircles = 0.8f; w.dotSpeed = 3; });
		Wave<EnemyWaveSkewers>("EnemyWaveSkewers", 0, 0, w => { w.minEnemies = 4; w.minSpeed = 4; w.cascades = true; w.spawnAreas = Areas(w.gameObject, 6.5f); w.warningSpawnBorder = Border(w.gameObject); });
		Wave<SkewerWaveGauntlet>("SkewerWaveGauntlet", 0, 0, w => { w.minEnemies = 3; w.maxEnemies = 5; w.minSpeed = 3; w.maxSpeed = 5; w.spawnAreas = Areas(w.gameObject, 6.5f); w.warningSpawnBorder = Border(w.gameObject); });
		// The spiral takes its DotCannon from the wave's own object rather than adding one. The
		// cannon is found only if the object already carries a DotCannon by the time setUp runs.
		Wave<EnemyWaveSpiral>("EnemyWaveSpiral", -3, -1.5f, w =>
		{
			w.minEnemies = 12;
			DotCannon cannon = w.GetComponent<DotCannon>();
			cannon.activiationDelay = 0.5f;
			cannon.coolDown = 0.2f;
			cannon.angleSpread = 90;
			cannon.allowDotsToAppear = true;
			cannon.gunMount = Child(w.gameObject, "GunMount");
			cannon.gunMount.transform.localPosition = new Vector3(0.3f, 0.3f, 0);
		});
		// The launcher holds the captured dots, so it is not a child of the wave, which goes when its dots are out.
		Wave<NinjaLauncher>("EnemyWaveNinjaCircle", 0, 2, l =>
		{
			l.waitTime = 3;
			l.dotSpeed = 3;
			// The wave is a child of the launcher's object and holds the launcher in its field, so
			// it can pass its dots on.
			EnemyWaveNinjaCircle w = Child(l.gameObject, "Wave").AddComponent<EnemyWaveNinjaCircle>();
			w.minEnemies = 6;
			w.cascades = true;
			w.launcher = l;
		});
		Wave<EnemyWaveCustomEnemy>("EnemyWaveCustomEnemy", 0, 0, w => { w.enemyPrefab = Engine.Prefab("Waves/Turret"); Markers(w.gameObject, 2, 2, null); });
		Wave<LandingSite>("LandingSite", 2, -2, w => w.objToSpawn = Engine.Prefab("Waves/SingleEnemySpawner"));
		Wave<PointoniumWaveController>("PointoniumWave", 0, 0, w =>
		{
			w.cascades = true;
			w.cascadeTimeGap = 0.3f;
			w.spawnDelay = 0.5f;
			w.markers = new List<PointoniumDataMarker>();
			RandomPositionArranger arranger = w.gameObject.AddComponent<RandomPositionArranger>();
			arranger.targets = new List<GameObject>();
			// Four markers are made. The arranger gets the same objects as its targets, so it
			// moves exactly the markers the wave reads.
			for (int i = 0; i < 4; i++)
			{
				PointoniumDataMarker marker = Child(w.gameObject, "Marker").AddComponent<PointoniumDataMarker>();
				// Only the fourth marker (i == 3) is large: markers 0, 1 and 2 are small and 3 is
				// large.
				marker.isLarge = i == 3;
				w.markers.Add(marker);
				arranger.targets.Add(marker.gameObject);
			}
			// The wave removes itself four seconds after it is built, the same gap the level's
			// spawner leaves between waves.
			DestroyAfter(w.gameObject, 4);
		});
		Wave<PointoniumCannon>("PointoniumCannon", -4, -2, w =>
		{
			w.activiationDelay = 0.5f;
			w.coolDown = 0.4f;
			w.pointoniumSpeed = 2;
			w.friction = 0.02f;
			w.angleSpread = 60;
			w.gunMount = Child(w.gameObject, "GunMount");
			w.gunMount.transform.localPosition = new Vector3(0.3f, 0.2f, 0);
			DestroyAfter(w.gameObject, 3);
		});
		Wave<SingleEnemySpawner>("SingleEnemySpawner", 0, 0, w => { });
		Engine.RegisterPrefab("Waves/Turret", () =>
		{
			GameObject turret = new GameObject("Turret");
			EnemyTurretControl control = turret.AddComponent<EnemyTurretControl>();
			control.reloadSpeed = 2;
			control.barrelMount = Child(turret, "Barrel");
			control.barrelMount.transform.localPosition = new Vector3(0.3f, 0, 0);
			turret.AddComponent<LineCollider>().point2 = control.barrelMount;
			DestroyAfter(turret, 7);
			// It lands in a puff from the pool, and goes when the player crashes.
			turret.AddComponent<SpawnPooledObject>().prefabName = "DotDeath";
			turret.AddComponent<DestroyOnPlayerHit>();
			return turret;
		});
		// The level's spawner: every wave type once, then all of them shuffled, one every four seconds.
		// Its state machine moves it on to the shuffled gate once the first pass is through.
		Engine.RegisterPrefab("Waves/WaveSpawners", () =>
		{
			GameObject go = new GameObject("WaveSpawners");
			go.tag = "enemySpawner";
			SpawnerComponent spawner = go.AddComponent<SpawnerComponent>();
			// Each wave type becomes the key it was registered under, for example
			// "EnemyWaveRandom" becomes "Waves/EnemyWaveRandom".
			string[] waves = System.Array.ConvertAll(waveTypes, type => "Waves/" + type);
			// Both gates hold the same nineteen prefabs, four seconds apart. The first plays the
			// list once in order; the second loops it.
			SpawnerComponent.SpawnerGate once = SpawnerGate(1000, false, 4, waves), shuffled = SpawnerGate(1000, true, 4, waves);
			shuffled.shuffleList = true;
			spawner.gateList = new List<SpawnerComponent.SpawnerGate> { once, shuffled };
			PlayMakerFSM fsm = go.AddComponent<PlayMakerFSM>();
			// The wait is set to last until the first gate's final wave. With 19 types, the last
			// one starts 18 gaps of 4 seconds after the first, so the wait is initialDelay + 72 +
			// 2. initialDelay is read from the component just added, so its value at build time is
			// used.
			fsm.actions.Add(new SYVEVOWait { timeToWait = spawner.initialDelay + 4 * (waveTypes.Length - 1) + 2 });
			// Once the wait ends, the state machine moves the spawner on to the shuffled gate,
			// whose first wave comes 2 seconds later.
			fsm.nextStates.Add(new List<FsmStateAction> { new SYVEVOAdvanceGate { delayForInitialSpawn = 2 } });
			return go;
		});

		// The pool's skewers, their warning signs and the gems.
		Engine.RegisterPrefab("Waves/skewerPF", () =>
		{
			GameObject skewer = new GameObject("skewerPF");
			// Each skewer launches one second after it appears and is removed after six.
			skewer.AddComponent<EnemySkewer>().timeTilLaunch = 1;
			Hurts(skewer, 0.15f);
			DestroyAfter(skewer, 6);
			return skewer;
		});
		Engine.RegisterPrefab("Waves/SkewerWarningPF", () =>
		{
			GameObject sign = new GameObject("SkewerWarningPF");
			sign.AddComponent<SkewerWarningSign>().rotationPivot = Child(sign, "Pivot");
			DestroyAfter(sign, 1);
			return sign;
		});
		foreach (string name in new[] { "Pointonium", "Pointonium_large" })
		{
			Engine.RegisterPrefab("Waves/" + name, () =>
			{
				GameObject go = new GameObject(name);
				Pointonium p = go.AddComponent<Pointonium>();
				p.sprite = Child(go, "Sprite").AddComponent<tk2dSprite>();
				// The large gem's collision radius is twice the small one's: 0.2 against 0.1.
				p.collisionRadius = name == "Pointonium" ? 0.1f : 0.2f;
				return go;
			});
		}
	}

	// Every level's pool keeps skewers and gems; a classic or code red level sends every wave type.
	static partial void WavesInLevel(string level)
	{
		// Level creates the pool before it calls WavesInLevel, so the lookup by name finds it. Its
		// prefabs are copied and the four pool prefabs are appended, keeping the enemy dot and the
		// death puff.
		ObjectPool pool = GameObject.Find("ObjectPool").GetComponent<ObjectPool>();
		List<GameObject> prefabs = new List<GameObject>(pool.objectPrefabs);
		foreach (string name in new[] { "skewerPF", "SkewerWarningPF", "Pointonium", "Pointonium_large" })
			prefabs.Add(Engine.Prefab("Waves/" + name));
		pool.objectPrefabs = prefabs.ToArray();
		// Camera.main is the camera tagged "MainCamera" that Level built for this scene.
		Camera.main.gameObject.AddComponent<SloMotionHandler>();
		// A Lockdown level keeps the round's spawner, which sends random waves only. The other
		// four levels switch to this file's full spawner.
		if (level != "Lockdown")
			GameObject.Find("GameController").GetComponent<GameFlowControl>().waveSpawnersPrefab = Engine.Prefab("Waves/WaveSpawners");
	}

	static void Wave<T>(string name, float x, float y, System.Action<T> setUp) where T : Component
	{
		Engine.RegisterPrefab("Waves/" + name, () =>
		{
			GameObject go = new GameObject(name);
			// The x and y values are world positions. The spiral, for example, sits at (-3, -1.5).
			go.transform.position = new Vector3(x, y, 0);
			// WaveGate is added before T, so it is already on the object when T's Awake runs and
			// when setUp configures T.
			go.AddComponent<WaveGate>();
			// setUp receives the T just added, never an existing one.
			setUp(go.AddComponent<T>());
			return go;
		});
	}

	// Children at spread-out places, each marked for the editor (and holding a component, if given).
	static void Markers(GameObject wave, int count, float spread, System.Type component)
	{
		for (int i = 0; i < count; i++)
		{
			GameObject marker = Child(wave, "Marker");
			// Each marker sits at an equal angle step around the z axis at distance spread. With
			// count 4 and spread 3, the steps are 0, 90, 180 and 270 degrees, giving roughly
			// (3,0), (0,3), (-3,0) and (0,-3).
			marker.transform.localPosition = Quaternion.AngleAxis(360f * i / count, Vector3.forward) * new Vector3(spread, 0, 0);
			marker.AddComponent<SpawnMarkerUtil>();
			// When component is null, the markers only carry the editor marker.
			if (component != null) marker.AddComponent(component);
		}
	}

	// The spawn areas left and right of the arena, at the given distance from its centre.
	static List<BoxCollider> Areas(GameObject wave, float distance)
	{
		List<BoxCollider> areas = new List<BoxCollider>();
		// One area is placed on each side of the arena. With distance 6.5, they sit at x = -6.5
		// and x = 6.5, each a trigger box 0.5 wide and 5 tall.
		foreach (float side in new[] { -distance, distance })
		{
			GameObject area = Child(wave, "SpawnArea");
			area.transform.localPosition = new Vector3(side, 0, 0);
			areas.Add(Trigger(area, new Vector3(0.5f, 5, 1)).GetComponent<BoxCollider>());
		}
		return areas;
	}

	// The screen's edge, where the warning signs show.
	static BoxCollider Border(GameObject wave)
	{
		// The border is an 11 by 6 trigger box inside a "Warnings" child, centred on the wave's
		// object.
		return Trigger(Child(Child(wave, "Warnings"), "Border"), new Vector3(11, 6, 1)).GetComponent<BoxCollider>();
	}
}

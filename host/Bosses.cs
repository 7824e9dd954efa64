// The bosses: each encounter (the intro, then its boss), the bosses' parts, attacks and death sequences,
// what every level holds for them (walls, camera effects, jewels in the pool), and the boss level.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	public static readonly string[] BossNames = { "Axe", "Crate", "Cannon", "Spout", "DotBomb", "LaserCannon", "DotCannon", "Ninja", "HungryDot" };

	static partial void RegisterBosses()
	{
		// The intro closes an iris on the arena in real time through the freeze, the cinematic filter off.
		Engine.RegisterPrefab("Bosses/Intro", () =>
		{
			GameObject intro = new GameObject("BossIntro");
			IrisMesh iris = intro.AddComponent<IrisMesh>();
			iris.irisSize = 0.5f;
			iris.shrinkTime = 1.5f;
			intro.AddComponent<CinematicFilterCancel>();
			return intro;
		});
		Engine.RegisterPrefab("Bosses/Jewel", () =>
		{
			GameObject jewel = new GameObject("Jewel");
			jewel.AddComponent<SphereCollider>().radius = 0.1f;
			jewel.AddComponent<JewelItem>();
			return jewel;
		});
		Engine.RegisterPrefab("Bosses/Explosion", () => DestroyAfter(new GameObject("BossExplosion"), 0.5f));
		Engine.RegisterPrefab("Bosses/WallHit", () => DestroyAfter(new GameObject("WallHit"), 0.3f));
		// What a boss's body leaves when it blows up: spinning debris that crumbles.
		Engine.RegisterPrefab("Bosses/Wreck", () =>
		{
			GameObject wreck = new GameObject("Wreck");
			wreck.AddComponent<RotationAnimationHelper>();
			RotationAnimationRandomizer spin = wreck.AddComponent<RotationAnimationRandomizer>();
			spin.zEnabled = true;
			spin.zMin = -300;
			spin.zMax = 300;
			Clips(wreck, ("Crumble", 1.0f));
			wreck.AddComponent<PlayAnimClip>().animClipName = "Crumble";
			return wreck;
		});
		Engine.RegisterPrefab("Bosses/LaserGlow", () => { GameObject glow = new GameObject("LaserGlow"); Clips(glow, ("Charge", 1.0f)).playAutomatically = true; return glow; });
		Engine.RegisterPrefab("Bosses/LaserBeam", () =>
		{
			GameObject beam = new GameObject("LaserBeam");
			Trigger(beam, new Vector3(1, 0.1f, 1)).GetComponent<BoxCollider>().center = new Vector3(0.5f, 0, 0);
			beam.AddComponent<Rigidbody>().isKinematic = true;
			beam.AddComponent<KillPlayerCollider>();
			EnemyLaserBeamHelper helper = beam.AddComponent<EnemyLaserBeamHelper>();
			helper.originSprite = Child(beam, "BeamOrigin");
			helper.beamSprite = Child(beam, "BeamSprite");
			helper.impactSprite = Child(beam, "BeamImpact");
			return beam;
		});
		Boss("Axe", -4.5f, 0, Axe);
		Boss("Crate", 0, 1.5f, Crate);
		Boss("Cannon", 0, 0, Cannon);
		Boss("Spout", -6.5f, 0, Spout);
		// The dot bomb comes as a wave that drops one bomb bouncing round the arena.
		Engine.RegisterPrefab("Bosses/DotBomb", () =>
		{
			DotBombBossSpawner wave = new GameObject("DotBombWave").AddComponent<DotBombBossSpawner>();
			wave.dotBombBossPrefab = Engine.Prefab("Bosses/DotBombBoss");
			return wave.gameObject;
		});
		Encounter("DotBomb");
		Boss("LaserCannon", 3, 1.5f, LaserCannon);
		Boss("DotCannon", -3, -1.5f, DotCannon);
		Boss("Ninja", 2.5f, 1, Ninja);
		Boss("HungryDot", 4, 2, HungryDot);
		Engine.RegisterPrefab("Bosses/DotBombBoss", () =>
		{
			GameObject bomb = BossRoot("DotBombBoss");
			Hurts(bomb, 0.4f);
			CapMovementController cap = bomb.AddComponent<CapMovementController>();
			cap.collisionHelper = bomb.AddComponent<CapMovementCollisionHelper>();
			cap.collisionHelper.onCollisionPrefab = Engine.Prefab("Bosses/WallHit");
			bomb.AddComponent<CapMovementMotor>().speed = 3;
			bomb.AddComponent<CapMovementFriction>().friction = 0.999f;
			GameObject fuse = Child(bomb, "Fuse");
			fuse.AddComponent<RotationAnimationHelper>();
			RotationVariationPattern spark = fuse.AddComponent<RotationVariationPattern>();
			spark.pattern = new List<RotationDescription> { new RotationDescription { time = 1, speed = 360 }, new RotationDescription { time = 0.5f, speed = -90 } };
			spark.transitionTimeBetweenSpeeds = 0.2f;
			Death(bomb, fuse, 6);
			return At(bomb, -3, 1.5f);
		});
		// The fortress's spawners, which the game starts, switches off while the player is down and ends
		// at game over: the bosses in turn, beside the waves that the first boss clears.
		Engine.RegisterPrefab("Bosses/FortressSpawners", () =>
		{
			GameObject go = new GameObject("FortressSpawners");
			GauntletEncounterSpawner gauntlet = Child(go, "GauntletEncounterSpawner").AddComponent<GauntletEncounterSpawner>();
			gauntlet.timeBetweenBosses = 5;
			gauntlet.encounterWavePrefabs = new List<GameObject>();
			foreach (string boss in BossNames)
				gauntlet.encounterWavePrefabs.Add(Engine.Prefab("Bosses/" + boss + "Encounter"));
			((GameObject)Object.Instantiate(Engine.Prefab("Waves/WaveSpawners"))).transform.parent = go.transform;
			return go;
		});
		Level("DotBotFortress", GameType.LevelThree);
	}

	static partial void BossesInLevel(string level)
	{
		GameObject camera = GameObject.Find("Main Camera");
		if (camera.GetComponent<IrisZoom>() == null)
		{
			IrisZoom iris = camera.AddComponent<IrisZoom>();
			iris.irisMaterial = new Material();
			iris.enabled = false;
		}
		if (camera.GetComponent<CameraWhiteFlash>() == null)
			camera.AddComponent<CameraWhiteFlash>().whiteSprite = Child(camera, "WhiteFlash").AddComponent<tk2dSprite>();
		if (camera.GetComponent<CameraShakeEffects>() == null)
			camera.AddComponent<CameraShakeEffects>();
		// The arena's walls just outside the world bounds, solid to the bosses and the laser.
		Wall("leftWall", -6.69f, 0, 2, 8.4f);
		Wall("rightWall", 6.69f, 0, 2, 8.4f);
		Wall("topWall", 0, 4.2f, 15.4f, 2);
		Wall("bottomWall", 0, -4.2f, 15.4f, 2);
		ObjectPool pool = GameObject.Find("ObjectPool").GetComponent<ObjectPool>();
		List<GameObject> pooled = new List<GameObject>(pool.objectPrefabs);
		pooled.Add(Engine.Prefab("Bosses/Jewel"));
		pool.objectPrefabs = pooled.ToArray();
		if (level != "DotBotFortress")
			return;
		FortressSetPieces();
		GameObject.Find("GameController").GetComponent<GameFlowControl>().waveSpawnersPrefab = Engine.Prefab("Bosses/FortressSpawners");
	}

	// The fortress's machinery round the arena: a smasher, a piston, sliding twin doors, and a door
	// that a floor switch cranks open while the player stands on it.
	static void FortressSetPieces()
	{
		TranslationPingPingAnimationHelper slide = Slider("Smasher", 0, 3.6f, 0, -0.8f);
		slide.initialStartCallback = "StartedSmashers";
		slide.finishedABCallback = "PlaySmash";
		SmasherAudio smasher = slide.gameObject.AddComponent<SmasherAudio>();
		smasher.smashEvent = "lockdown/smasherthud";
		smasher.grindEvent = "lockdown/smashergrind";
		slide = Slider("Piston", -6.2f, -2.5f, 0.8f, 0);
		slide.finishedABCallback = "PlayPistonOut";
		slide.finishedBACallback = "PlayPistonIn";
		PistonAudio piston = slide.gameObject.AddComponent<PistonAudio>();
		piston.outEvent = "boss/piston_out";
		piston.inEvent = "boss/piston_in";
		slide = Slider("TwinDoors", 6.2f, 2.5f, 0, -0.6f);
		slide.startingTweenCallback = "PlayTwinsAudio";
		slide.gameObject.AddComponent<TwinsSlidingAudio>().eventName = "boss/twins_slide";
		GameObject door = new GameObject("CrankDoor");
		door.transform.position = new Vector3(6.2f, -2.5f, 0);
		Clips(door, ("Open", 1));
		GameObject lever = new GameObject("FloorSwitch");
		lever.transform.position = new Vector3(5, -2.5f, 0);
		Trigger(lever, 0.3f);
		lever.AddComponent<Rigidbody>().isKinematic = true;
		LeverAnimationTrigger crank = lever.AddComponent<LeverAnimationTrigger>();
		crank.animationComponent = door.GetComponent<Animation>();
		crank.animationClipName = "Open";
	}

	// A part sliding back and forth from where it stands by (dx, dy); its ends tell its own scripts.
	static TranslationPingPingAnimationHelper Slider(string name, float x, float y, float dx, float dy)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		TranslationPingPingAnimationHelper slide = go.AddComponent<TranslationPingPingAnimationHelper>();
		slide.pointB = new Vector3(dx, dy, 0);
		return slide;
	}

	static void Wall(string tag, float x, float y, float w, float h)
	{
		GameObject wall = new GameObject(tag);
		wall.tag = tag;
		wall.layer = LayerMask.NameToLayer("solidColliderCollisionLayer");
		wall.transform.position = new Vector3(x, y, 0);
		wall.AddComponent<BoxCollider>().size = new Vector3(w, h, 2);
	}

	// A boss prefab "Bosses/<name>" and its encounter "Bosses/<name>Encounter": the intro, then the boss.
	static void Boss(string name, float x, float y, System.Action<GameObject> build)
	{
		Engine.RegisterPrefab("Bosses/" + name, () => { GameObject root = BossRoot(name + "Boss"); build(root); return At(root, x, y); });
		Encounter(name);
	}

	static void Encounter(string name)
	{
		Engine.RegisterPrefab("Bosses/" + name + "Encounter", () =>
		{
			BossEncounterSpawner encounter = new GameObject(name + "Encounter").AddComponent<BossEncounterSpawner>();
			encounter.bossIntroPrefab = Engine.Prefab("Bosses/Intro");
			encounter.bossEncounterPrefab = Engine.Prefab("Bosses/" + name);
			encounter.bossIntroTime = 0.5f;
			return encounter.gameObject;
		});
	}

	static GameObject BossRoot(string name)
	{
		GameObject root = new GameObject(name);
		root.tag = "boss";
		root.AddComponent<BossSpawnHandler>().spawnLocations = new List<GameObject>();
		return root;
	}

	// Placed once built, so that its parts keep their places on it.
	static GameObject At(GameObject root, float x, float y)
	{
		root.transform.position = new Vector3(x, y, 0);
		// As the boss comes, the player is put on the arena's other side.
		PlayerSpawnHandler spawn = Child(root, "PlayerSpawn").AddComponent<PlayerSpawnHandler>();
		foreach (float at in new[] { -1.5f, 1.5f })
		{
			spawn.spawnLocations.Add(Child(spawn.gameObject, "SpawnLocation"));
			spawn.spawnLocations[spawn.spawnLocations.Count - 1].transform.position = new Vector3(x > 0 ? -3 : 3, at, 0);
		}
		return root;
	}

	static GameObject Part(GameObject parent, string name, float x, float y)
	{
		GameObject part = Child(parent, name);
		part.transform.localPosition = new Vector3(x, y, 0);
		return part;
	}

	// A trigger that kills the player on contact.
	static void Hurts(GameObject go, float radius)
	{
		Trigger(go, radius);
		if (go.GetComponent<Rigidbody>() == null)
			go.AddComponent<Rigidbody>().isKinematic = true;
		go.AddComponent<KillPlayerCollider>();
	}

	// The boss's timeline on game time, so it holds still through the intro's freeze: at each delay its
	// scripts are toggled; a script first switched on there starts off.
	static void At(GameObject root, float delay, bool on, params MonoBehaviour[] targets)
	{
		ScriptToggler timeline = root.GetComponent<ScriptToggler>();
		if (timeline == null)
		{
			timeline = root.AddComponent<ScriptToggler>();
			timeline.scripts = new List<ScriptTrigger>();
		}
		foreach (MonoBehaviour target in targets)
		{
			ScriptTrigger entry = new ScriptTrigger();
			entry.targetScript = target;
			entry.delay = delay;
			if (on)
				target.enabled = false;
			timeline.scripts.Add(entry);
		}
	}

	// The death sequence at `at` seconds: the body swaps for its wreck with an explosion, a shake and a
	// white flash; the boss is gone a second later.
	static void Death(GameObject root, GameObject body, float at)
	{
		SwapPrefab swap = root.AddComponent<SwapPrefab>();
		swap.prefabToSwap = Engine.Prefab("Bosses/Wreck");
		swap.targetLiveObject = body;
		BossFinalExplosion explosion = root.AddComponent<BossFinalExplosion>();
		explosion.explosionPrefab = Engine.Prefab("Bosses/Explosion");
		explosion.targetSpawnObject = body;
		ScreenShakeTrigger shake = root.AddComponent<ScreenShakeTrigger>();
		shake.amount = 0.2f;
		shake.time = 0.5f;
		root.AddComponent<WhiteFlashTrigger>().alpha = 0.8f;
		At(root, at, true, swap, explosion, shake, root.GetComponent<WhiteFlashTrigger>());
		At(root, at + 1, true, DestroyAfter(root, 0).GetComponent<DestroyObjectAfterElapsedTime>());
	}

	static DotCannon Gun(GameObject turret, float coolDown, float speed)
	{
		DotCannon gun = turret.AddComponent<DotCannon>();
		gun.gunMount = Part(turret, "Muzzle", 0.5f, 0);
		gun.activiationDelay = 0.5f;
		gun.coolDown = coolDown;
		gun.dotSpeed = speed;
		gun.firingPattern = new bool[0];
		return gun;
	}

	// The axe flies right, spinning, through every wall but the right one; its blade kills. At the
	// right wall it bursts into dots and is gone.
	static void Axe(GameObject root)
	{
		GameObject body = Child(root, "AxeBody");
		Rigidbody rb = body.AddComponent<Rigidbody>();
		rb.useGravity = false;
		body.AddComponent<BoxCollider>().size = new Vector3(0.8f, 0.2f, 1);
		body.AddComponent<IgnoreCollisionsWithPlayer>();
		body.AddComponent<AxeBossHelper>().axeBossScriptOwner = root;
		GameObject blade = Part(body, "Blade", 0.4f, 0);
		Trigger(blade, 0.3f);
		AxeBoss axe = root.AddComponent<AxeBoss>();
		axe.axeBody = body;
		axe.flash = Child(root, "Flash");
		axe.colliders = new List<GameObject> { body, blade };
		axe.dotSpawnMarkers = new List<GameObject> { Part(body, "Dot1", -0.3f, 0), Part(body, "Dot2", 0, 0), Part(body, "Dot3", 0.3f, 0) };
		At(root, 0.05f, true, axe);
	}

	// The crate drifts, tumbling, off the walls with a fuse; its shell kills. Its weak point gives at 3 s,
	// knocking it up out through the top, and it drops jewels; when the fuse runs out it bursts into dots.
	static void Crate(GameObject root)
	{
		GameObject crate = Child(root, "Crate");
		crate.tag = "crateBox";
		crate.AddComponent<Rigidbody>().useGravity = false;
		crate.AddComponent<BoxCollider>().size = new Vector3(0.8f, 0.8f, 1);
		CapMovementControllerWithPhysics drift = crate.AddComponent<CapMovementControllerWithPhysics>();
		drift.initToRandomDirection = false;
		drift.direction = new Vector3(0.6f, -0.8f, 0);
		drift.speed = 90;
		Trigger(Child(crate, "Shell"), 0.45f);
		CrateBossHelper fuse = crate.AddComponent<CrateBossHelper>();
		fuse.crateBossOwner = root;
		fuse.crateTimer = Child(crate, "Timer");
		fuse.crateTimer.AddComponent<TextMesh>();
		fuse.fuseTimeTilExplode = 6;
		CrateBoss boss = root.AddComponent<CrateBoss>();
		boss.crateRigidBody = crate;
		boss.colliderObject = crate;
		boss.dotSpawnMarkers = new List<GameObject> { Part(crate, "Dot1", -0.3f, 0.3f), Part(crate, "Dot2", 0.3f, 0.3f), Part(crate, "Dot3", -0.3f, -0.3f), Part(crate, "Dot4", 0.3f, -0.3f) };
		At(root, 0.05f, true, fuse);
		// The weak point's clock, on the boss's own object: both ends message the CrateBoss.
		TranslationPingPingAnimationHelper weakpoint = root.AddComponent<TranslationPingPingAnimationHelper>();
		weakpoint.aToBtime = 3;
		weakpoint.bToAtime = 0.5f;
		weakpoint.pointBArrivalWaitTime = 0;
		weakpoint.pointAArrivalWaitTime = 10;
		weakpoint.finishedABCallback = "OnWeakpointDestroyed";
		weakpoint.finishedBACallback = "OnBossDefeated";
	}

	// A carriage shuttles along the top with a spinning dot gun; its hull kills. It blows up after 8 s.
	static void Cannon(GameObject root)
	{
		CannonBoss cannon = root.AddComponent<CannonBoss>();
		cannon.endPoint1 = Part(root, "End1", -4, 2.4f);
		cannon.endPoint2 = Part(root, "End2", 4, 2.4f);
		cannon.travelingContainer = Part(root, "Carriage", -4, 2.4f);
		cannon.travelTime = 2;
		cannon.lifeTime = 9;
		GameObject turret = Part(cannon.travelingContainer, "Turret", 0, 0);
		turret.AddComponent<CannonBossHelper>().rotationSpeed = 90;
		DotCannon gun = Gun(turret, 0.4f, 2);
		GameObject hull = Part(cannon.travelingContainer, "Hull", 0, 0);
		Hurts(hull, 0.4f);
		At(root, 0.05f, true, cannon);
		At(root, 7.5f, false, gun);
		Death(root, hull, 7.5f);
	}

	// The spout crosses from the left wall to the right one spouting dots upwards; touching it kills.
	static void Spout(GameObject root)
	{
		Hurts(root, 0.5f);
		SpoutBoss spout = root.AddComponent<SpoutBoss>();
		spout.speed = 2.5f;
		GameObject nozzle = Child(root, "Nozzle");
		nozzle.transform.localRotation = Quaternion.AngleAxis(90, Vector3.forward);
		Gun(nozzle, 0.3f, 1.5f).angleSpread = 40;
		// The nozzle sweeps 60 degrees about straight up, pausing at each edge.
		nozzle.AddComponent<RotationAnimationHelper>().zSpeed = 50;
		RotationSwitcherByAngle sweep = nozzle.AddComponent<RotationSwitcherByAngle>();
		sweep.centerAngle = 90;
		sweep.angleSpread = 60;
		sweep.switchPauseTime = 0.2f;
		At(root, 0.05f, true, spout);
	}

	// A turret at the centre tracks the player and fires a laser in bursts, stopped by the walls.
	static void LaserCannon(GameObject root)
	{
		GameObject turret = Child(root, "Turret");
		Hurts(turret, 0.4f);
		TrackPlayerByRotation track = turret.AddComponent<TrackPlayerByRotation>();
		track.trackingSpeed = 40;
		EnemyLaserCannon laser = turret.AddComponent<EnemyLaserCannon>();
		laser.laserBeamPrefab = Engine.Prefab("Bosses/LaserBeam");
		laser.laserChargeGlowPrefab = Engine.Prefab("Bosses/LaserGlow");
		laser.laserOriginPoint = Part(turret, "Origin", 0.5f, 0);
		laser.activationDelay = 4;
		laser.modifyTrackingWhileFiring = true;
		laser.firingIntervals = new[] { 3.0f, 1.5f };
		At(root, 8, false, laser);
		Death(root, turret, 8);
	}

	// A turret spinning one way then the other, firing dots in a pattern.
	static void DotCannon(GameObject root)
	{
		GameObject turret = Child(root, "Turret");
		Hurts(turret, 0.4f);
		turret.AddComponent<RotationAnimationHelper>().zSpeed = 60;
		RotationSwitcherByTime switcher = turret.AddComponent<RotationSwitcherByTime>();
		switcher.timeForSwitch = 2;
		switcher.pauseTime = 0.5f;
		DotCannon gun = Gun(turret, 0.25f, 2.5f);
		gun.firingPattern = new[] { true, true, false };
		At(root, 8, false, gun);
		Death(root, turret, 8);
	}

	// The ninja drifts after the player, gathers a ring of dots about it, then flings them one by one;
	// its body kills.
	static void Ninja(GameObject root)
	{
		Rigidbody body = root.AddComponent<Rigidbody>();
		body.useGravity = false;
		body.drag = 2;
		FollowPlayerWithPhysics drift = root.AddComponent<FollowPlayerWithPhysics>();
		drift.followForce = 1.5f;
		drift.freezePhysicsOnDisable = true;
		Hurts(root, 0.3f);
		NinjaLauncher launcher = root.AddComponent<NinjaLauncher>();
		launcher.waitTime = 1;
		launcher.dotSpeed = 3;
		launcher.cascades = true;
		launcher.cascadeTime = 0.15f;
		EnemyWaveNinjaCircle ring = Child(root, "NinjaRing").AddComponent<EnemyWaveNinjaCircle>();
		ring.launcher = launcher;
		ring.minEnemies = ring.maxEnemies = 8;
		ring.radius = 1.2f;
		ring.cascades = true;
		ring.delayBetweenCascades = 0.1f;
	}

	// The hungry dot chases the player; touching it kills. It bursts after 8 s.
	static void HungryDot(GameObject root)
	{
		Hurts(root, 0.5f);
		FollowPlayer follow = root.AddComponent<FollowPlayer>();
		follow.speed = 0.8f;
		At(root, 0.05f, true, follow);
		ScriptDisabler stop = root.AddComponent<ScriptDisabler>();
		stop.targetScript = follow;
		stop.delay = 8;
		// Its belly churns one way, then the other.
		GameObject belly = Child(root, "Belly");
		belly.AddComponent<RotationAnimationHelper>().zSpeed = 120;
		RotationPingPongAnimationHelper churn = belly.AddComponent<RotationPingPongAnimationHelper>();
		churn.forwardRotationTime = churn.backwardRotationTime = 1;
		churn.forwardRotationSpeed = 120;
		churn.backwardRotationSpeed = -120;
		churn.easeTransitionTime = 0.3f;
		Death(root, belly, 8);
	}
}

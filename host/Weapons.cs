// Pick-ups and weapons: the pick-up monitor a round starts, each pick-up with the weapon it gives, and
// what the weapons find on a level's camera, player and pool (the walls, white flash and camera shake
// come with the bosses' part of a level, the slow-motion handler with the waves' part).
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	// The monitor's deck: each pick-up and its share of 100 cards.
	static readonly string[] PickUpNames = { "Airbag", "AtomicShield", "StickyShield", "Brimstone", "Nuke", "Snipe", "Longshot", "Mace", "MarkNExecute", "PlanetCracker", "MagicMissile", "SlowMo" };
	/// <summary>
	/// Paired with PickUpNames by index, so both arrays must keep the same length and order. Four
	/// 9s and eight 8s give 36 + 64 = 100; the Nuke, for one, holds 9 of the 100 cards.
	/// </summary>
	static readonly int[] PickUpShares = { 8, 8, 8, 9, 9, 8, 8, 8, 8, 9, 9, 8 };
	/// <summary>
	/// The ten clips the atomic shield's costume gets: eight headings plus atRest and death.
	/// </summary>
	static readonly string[] Costume = { "N", "S", "E", "W", "NW", "NE", "SW", "SE", "atRest", "death" };

	/// <summary>
	/// Every Engine.Prefab lookup below sits inside a factory lambda, so it runs when that factory
	/// is invoked, not at registration. That is how a pick-up can name its weapon, or the sticky
	/// shield the catapult, even though they are registered further down.
	/// </summary>
	static partial void RegisterWeapons()
	{
		// Both monitors come from one builder; the flag only adds the tutorial's first-pick-up
		// spot and pointer.
		Engine.RegisterPrefab("Weapons/PickUpMonitor", () => PickUpMonitor(false));
		Engine.RegisterPrefab("Weapons/TutorialPickUpMonitor", () => PickUpMonitor(true));

		PickUpOf<AirbagPickUp>("Airbag", p =>
		{
			// Drawn small; inflating to full scale gives the catapult its reach.
			p.destroyOnPlayerContact = false;
			p.transform.localScale = Vector3.one * 0.2f;
			// At this 0.2 scale a radius of 1.5 acts like 1.5 × 0.2 = 0.3, the same as the trigger
			// every pick-up is built with. At full scale it reaches 1.5.
			p.GetComponent<SphereCollider>().radius = 1.5f;
		});
		PickUpOf<AtomicShieldPickUp>("AtomicShield", p => p.atomicShieldPrefab = Engine.Prefab("Weapons/AtomicShield"));
		PickUpOf<StickyShieldPickUp>("StickyShield", p => p.stickyPrefab = Engine.Prefab("Weapons/StickyShield"));
		PickUpOf<PumellBallPickUp>("Brimstone", p => p.brimStonePrefab = Engine.Prefab("Weapons/Brimstone"));
		PickUpOf<NukePickUp>("Nuke", p => p.nukeExplosionPrefab = Engine.Prefab("Weapons/NukeExplosion"));
		// Snipe reuses the nuke's pick-up class; only the explosion it spawns differs.
		PickUpOf<NukePickUp>("Snipe", p => p.nukeExplosionPrefab = Engine.Prefab("Weapons/SnipeExplosion"));
		PickUpOf<LongshotPickUp>("Longshot", p => p.longShotChargePrefab = Engine.Prefab("Weapons/LongshotCharge"));
		PickUpOf<MacePickUp>("Mace", p => p.maceObjectPrefab = Engine.Prefab("Weapons/Mace"));
		PickUpOf<MarkNExecutePickUp>("MarkNExecute", p => p.markNExecuteManagerPrefab = Engine.Prefab("Weapons/MarkNExecute"));
		PickUpOf<PlanetCrackerPickUp>("PlanetCracker", p => p.planetCrackerManagerPrefab = Engine.Prefab("Weapons/PlanetCracker"));
		// This pick-up gets prefab names, not prefabs. They are built from MagicColor the same way
		// the missile loop below registers them, so each name finds its prefab.
		PickUpOf<ShotgunPickUp>("MagicMissile", p =>
		{
			foreach (MagicColor color in System.Enum.GetValues(typeof(MagicColor)))
				p.missilePrefabNames.Add("MagicMissile" + color);
		});
		// SlowMo has nothing to wire, so its setter is empty.
		PickUpOf<SlowMoPickUp>("SlowMo", p => { });

		// Leftovers: scorch marks, smoke, the costume's tatters, a muzzle flash, the mace's shock.
		Engine.RegisterPrefab("Weapons/Scorch", () => DestroyAfter(new GameObject("Scorch"), 2.0f));
		// The muzzle flash differs from the scorch only in lifetime: 0.1 s against 2 s.
		Engine.RegisterPrefab("Weapons/muzzleFlash", () => DestroyAfter(new GameObject("muzzleFlash"), 0.1f));
		Engine.RegisterPrefab("Weapons/MaceShock", () => new GameObject("MaceShock").AddComponent<MaceShock>().gameObject);
		Engine.RegisterPrefab("Weapons/Sparks", () => new GameObject("Sparks").AddComponent<SparkLaserFX>().gameObject);
		Engine.RegisterPrefab("Weapons/SatScene", () => new GameObject("SatScene"));
		// The sticky shield's catapult: a 2.0 trigger set to time itself out after 0.25 s, so it
		// acts only briefly.
		Engine.RegisterPrefab("Weapons/Catapult", () =>
		{
			CatapultCollider catapult = Trigger(new GameObject("Catapult"), 2.0f).AddComponent<CatapultCollider>();
			catapult.useTimeOut = true;
			catapult.timeLeft = 0.25f;
			return catapult.gameObject;
		});

		Engine.RegisterPrefab("Weapons/NukeExplosion", () =>
		{
			GameObject go = new GameObject("NukeExplosion");
			ExplosionAnimation ex = go.AddComponent<ExplosionAnimation>();
			// The kill trigger (2.5) is smaller than the glow trigger (3.5), so the tint reaches
			// farther than the kills.
			ex.scorchPrefab = ex.smokeCurlPrefab = Engine.Prefab("Weapons/Scorch");
			ex.spinSpeed = 90;
			ex.timeToLive = 2.0f;
			ex.shakeAmount = 0.1f;
			ex.shakeTime = 0.5f;
			// Kills returns the object holding the counter, here the explosion itself, and
			// KillCombos needs exactly that object to find the counter.
			KillCombos(Kills(Trigger(go, 2.5f), WeaponCounterType.Nuke));
			// The blast's glow tints the player; it holds still while the blast spins.
			GameObject glow = Trigger(Child(go, "Glow"), 3.5f);
			glow.AddComponent<PlayerColorTrigger>().targetColor = new Color(0.65f, 0.37f, 0f, 1f);
			glow.AddComponent<FreezePosition>();
			glow.AddComponent<FreezeRotation>();
			return go;
		});
		Engine.RegisterPrefab("Weapons/SnipeExplosion", () =>
		{
			// Its kill trigger starts at 0.5 against the nuke's 2.5, and it spins twice as fast
			// (180 against 90).
			SnipeExplosion ex = Trigger(new GameObject("SnipeExplosion"), 0.5f).AddComponent<SnipeExplosion>();
			ex.spinSpeed = 180;
			ex.timeToLive = 2.0f;
			ex.targetSize = 3.0f;
			return ex.gameObject;
		});

		Engine.RegisterPrefab("Weapons/AtomicShield", () =>
		{
			GameObject go = new GameObject("AtomicShield");
			// The "dotcostume" tag is what AtomicShield.CleanUpAtomicShields searches for when it
			// ends every shield.
			go.tag = "dotcostume";
			// 8 s here replaces the class's default of 10 s.
			go.AddComponent<AtomicShield>().shieldTime = 8.0f;
			// This catapult keeps its defaults: no timeout is set, unlike the sticky shield's
			// catapult.
			Trigger(go, 0.6f).AddComponent<CatapultCollider>();
			// The costume the player wears under the shield, facing its heading.
			GameObject costume = Child(go, "Costume");
			Animation anim = costume.AddComponent<Animation>();
			// Each entry in Costume becomes a 0.5 s clip under a prefixed name; "N", for example,
			// is added as "wpn_BrilliantDisguise_N".
			foreach (string clip in Costume)
				anim.AddClip(new AnimationClip { name = clip, length = 0.5f }, "wpn_BrilliantDisguise_" + clip);
			costume.AddComponent<DotCostumeStateMachine>().deathAnimPrefab = Engine.Prefab("Weapons/Scorch");
			costume.AddComponent<DotCostumeAnimController>();
			costume.AddComponent<tk2dSpriteAnimator>();
			costume.AddComponent<FreezeSpriteAnimatorListener>();
			costume.AddComponent<FreezeAnimClipListener>();
			costume.AddComponent<DotCostumeFrameAdaptor>();
			costume.AddComponent<DotCostumeStateDriver>().stateMachine = costume.GetComponent<Animator>();
			Child(costume, "Pupil").AddComponent<DotCostumePupilMotor>();
			return go;
		});

		Engine.RegisterPrefab("Weapons/StickyShield", () =>
		{
			GameObject go = new GameObject("StickyShield");
			go.tag = "stickyshield";
			// Nothing on this object goes through Kills, so the counter is added by hand.
			// KillCombos needs it on the same object.
			KillCombos(go.AddComponent<KillCounter>().gameObject);
			StickyShield shield = Trigger(go, 0.5f).AddComponent<StickyShield>();
			shield.shieldTime = 6.0f;
			shield.catapultPrefab = Engine.Prefab("Weapons/Catapult");
			StickyShieldDestroyer destroyer = go.AddComponent<StickyShieldDestroyer>();
			DestroyObjectAfterElapsedTime remover = DestroyAfter(go, 0.1f).GetComponent<DestroyObjectAfterElapsedTime>();
			// Both start disabled. The sequencer's toggler is handed them below, with delays of
			// 1.8 s and 2.0 s.
			destroyer.enabled = remover.enabled = false;
			// Once the shield runs out: the captured dots fed back, then killed and the rest pushed away, then gone.
			shield.mainSequencer = Child(go, "Sequencer");
			ScriptToggler toggler = shield.mainSequencer.AddComponent<ScriptToggler>();
			// The remover's delay must stay after the destroyer's. With 1.8 s, then 2.0 s plus the
			// 0.1 s the remover was built with, the object goes about 2.1 s after the sequence
			// starts.
			toggler.scripts.Add(new ScriptTrigger { targetScript = destroyer, delay = 1.8f });
			toggler.scripts.Add(new ScriptTrigger { targetScript = remover, delay = 2.0f });
			// The sequencer is built inactive, and the shield holds it as mainSequencer, so the
			// sequence stays idle until it is switched on.
			shield.mainSequencer.SetActive(false);
			return go;
		});
		Engine.RegisterPrefab("Weapons/hungryDot", () =>
		{
			GameObject go = Trigger(new GameObject("hungryDot"), 0.15f);
			go.AddComponent<StickyDotHelper>();
			// The suck strength falls linearly from 1 at time 0 to 0 at time 1.
			go.AddComponent<HungryDotSuck>().suckCurve = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 0));
			return go;
		});

		Engine.RegisterPrefab("Weapons/Brimstone", () =>
		{
			GameObject go = new GameObject("Brimstone");
			go.tag = "brimstone";
			KillCombos(Kills(Trigger(go, 0.4f), WeaponCounterType.Brimstone));
			// Kinematic, so physics does not move it; its movement comes from its scripts.
			go.AddComponent<Rigidbody>().isKinematic = true;
			// It is not given a random heading at start.
			go.AddComponent<CapMovementController>().initToRandomDirection = false;
			BrimstoneRoller roller = go.AddComponent<BrimstoneRoller>();
			roller.deathPrefab = Engine.Prefab("Weapons/Scorch");
			roller.ball = Child(go, "Ball");
			roller.trail = Child(go, "Trail").AddComponent<FreezeParticleEffect>().GetComponent<ParticleSystem>();
			return go;
		});

		Engine.RegisterPrefab("Weapons/Mace", () =>
		{
			GameObject go = new GameObject("Mace");
			go.tag = "mace";
			MaceWeapon mace = go.AddComponent<MaceWeapon>();
			mace.lifeSpan = 4.0f;
			mace.timeTilDestroy = 2.0f;
			mace.shockPrefab = Engine.Prefab("Weapons/MaceShock");
			mace.anchor = Child(go, "Anchor");
			mace.anchor.AddComponent<Rigidbody>().isKinematic = true;
			// No joints here: the ball rides its anchor on the player's tail.
			mace.maceBall = Trigger(Child(mace.anchor, "MaceBall"), 0.35f);
			mace.maceBall.AddComponent<Rigidbody>().useGravity = false;
			mace.maceBall.AddComponent<MaceEmbed>();
			// Passing the mace's root as the weapon puts the counter on the root, while the kill
			// collider stays on the ball. KillCombos then gets the root back. These kills are
			// counted as Laser.
			KillCombos(Kills(mace.maceBall, WeaponCounterType.Laser, go));
			return go;
		});

		Engine.RegisterPrefab("Weapons/LongshotCharge", () =>
		{
			GameObject go = new GameObject("LongshotCharge");
			LongshotCharge charge = go.AddComponent<LongshotCharge>();
			charge.chargeTime = 3.0f;
			charge.sparksPrefab = Engine.Prefab("Weapons/Sparks");
			charge.arenaProbeObject = Child(go, "ArenaProbe");
			// maxDistance is read right after AddComponent, so the probe sits at whatever distance
			// LongshotCharge starts with along x.
			charge.arenaProbeObject.transform.localPosition = new Vector3(charge.maxDistance, 0, 0);
			// The beam runs from the mount along x and is stretched to the wall it meets.
			GameObject beam = Child(go, "Beam");
			// A box of length 1 centred at x 0.5 spans x from 0 to 1. Stretching the beam's x
			// scale to d therefore covers the mount out to d.
			Trigger(beam, new Vector3(1, 0.2f, 1)).GetComponent<BoxCollider>().center = new Vector3(0.5f, 0, 0);
			beam.AddComponent<LaserBeamStretcher>();
			// Its kills count on the counter the pick-up hands the charge.
			beam.AddComponent<DotKillGenericCollider>().GetComponent<DotKillData>().dotDeathPrefabName = "DotDeath";
			charge.mainLaserKillCollider = beam;
			return go;
		});

		Engine.RegisterPrefab("Weapons/MarkNExecute", () =>
		{
			GameObject go = new GameObject("MarkNExecute");
			// As with the sticky shield, the counter is added by hand, since nothing here goes
			// through Kills.
			KillCombos(go.AddComponent<KillCounter>().gameObject);
			MarknExecuteManager manager = go.AddComponent<MarknExecuteManager>();
			manager.reticlePrefab = Engine.Prefab("Weapons/Reticle");
			manager.scanlinePrefab = Engine.Prefab("Weapons/Scanline");
			return go;
		});
		Engine.RegisterPrefab("Weapons/Reticle", () => Trigger(new GameObject("Reticle"), 0.5f).AddComponent<ReticleControl>().gameObject);
		Engine.RegisterPrefab("Weapons/Scanline", () =>
		{
			GameObject go = new GameObject("Scanline");
			go.AddComponent<MeshRenderer>().sharedMaterial = new Material();
			go.AddComponent<MaterialScanlineEffect>();
			return go;
		});
		// The space is part of the name; the pool list in WeaponsInLevel uses the same spelling.
		Engine.RegisterPrefab("Weapons/Marker Target", () => new GameObject("Marker Target").AddComponent<MarkerTargetHighlight>().gameObject);
		Engine.RegisterPrefab("Weapons/Marker_Tracer", () =>
		{
			GameObject go = DestroyAfter(new GameObject("Marker_Tracer"), 0.3f);
			Trigger(go, Vector3.one);
			go.AddComponent<tk2dSprite>();
			go.AddComponent<MarkerTracer>();
			return go;
		});

		Engine.RegisterPrefab("Weapons/PlanetCracker", () =>
		{
			PlanetCrackerManager manager = new GameObject("PlanetCracker").AddComponent<PlanetCrackerManager>();
			manager.satScenePrefab = Engine.Prefab("Weapons/SatScene");
			manager.beamPrefab = Engine.Prefab("Weapons/CrackerBeam");
			return manager.gameObject;
		});
		Engine.RegisterPrefab("Weapons/CrackerBeam", () =>
		{
			GameObject go = new GameObject("CrackerBeam");
			go.AddComponent<PlanetCrackerBeam>();
			// Counted as DeathLaser. KillCombos returns the same object, so the factory returns
			// the beam itself.
			return KillCombos(Kills(Trigger(go, 1.5f), WeaponCounterType.DeathLaser));
		});

		foreach (MagicColor color in System.Enum.GetValues(typeof(MagicColor)))
		{
			// name is declared inside the loop body, so each factory lambda captures its own
			// colour's name rather than the last one.
			string name = "MagicMissile" + color;
			Engine.RegisterPrefab("Weapons/" + name, () =>
			{
				GameObject go = new GameObject(name);
				ShotgunPellet pellet = go.AddComponent<ShotgunPellet>();
				pellet.timeToLive = 1.5f;
				pellet.speed = 6.0f;
				pellet.speedDecrease = 2.0f;
				pellet.sizeDecrease = 0.3f;
				pellet.trailObject = Child(go, "Trail").AddComponent<TrailRenderer>();
				// With no weapon passed, the counter goes on the KillZone child itself, and no
				// combo monitor is added to the pellets.
				Kills(Trigger(Child(go, "KillZone"), 0.3f), WeaponCounterType.MagicMissile);
				return go;
			});
		}
	}

	/// <summary>
	/// Lockdown is matched exactly and the others by prefix. Any level whose name starts with
	/// Classic or CodeRed gets the regular monitor; other levels get no monitor assigned here.
	/// </summary>
	static partial void WeaponsInLevel(string level)
	{
		// Pick-ups come in the classic and code red levels (Lockdown is the tutorial).
		if (level == "Lockdown" || level.StartsWith("Classic") || level.StartsWith("CodeRed"))
			GameObject.Find("GameController").GetComponent<GameFlowControl>().pickUpMonitorPrefab =
				Engine.Prefab(level == "Lockdown" ? "Weapons/TutorialPickUpMonitor" : "Weapons/PickUpMonitor");

		GameObject camera = GameObject.Find("Main Camera");
		camera.AddComponent<CameraSetup>();
		camera.AddComponent<SunShafts>().enabled = false;
		Clips(camera, ("BlindingNukeAnimation", 1.5f));
		camera.AddComponent<FreezeAnimClipListener>();

		GameObject player = GameObject.Find("Player");
		PlayerMountData mounts = player.AddComponent<PlayerMountData>();
		mounts.tipMount = Child(player, "TipMount");
		// The tip mount sits 0.25 ahead of the player on x and the tail mount 0.25 behind; the
		// mace's anchor rides the tail.
		mounts.tipMount.transform.localPosition = new Vector3(0.25f, 0, 0);
		mounts.tailMount = Child(player, "TailMount");
		mounts.tailMount.transform.localPosition = new Vector3(-0.25f, 0, 0);
		mounts.playerMesh = Child(player, "Mesh");
		mounts.playerMesh.AddComponent<SkinnedMeshRenderer>().sharedMaterial = new Material();
		// The colour control is given the renderer added to the mesh just above, so that renderer
		// must exist first.
		player.AddComponent<PlayerColorControl>().mesh = mounts.playerMesh.GetComponent<SkinnedMeshRenderer>();
		player.AddComponent<MagicMissileComboMonitor>();

		ObjectPool pool = GameObject.Find("ObjectPool").GetComponent<ObjectPool>();
		// objectPrefabs is an array, so it is copied to a list. Existing entries keep their order,
		// and the weapon prefabs go after them; each call appends to whatever the pool holds at
		// that moment.
		List<GameObject> pooled = new List<GameObject>(pool.objectPrefabs);
		// Each name must match one RegisterWeapons registers, including the four missile names
		// built from MagicColor.
		foreach (string name in new[] { "hungryDot", "Marker Target", "Marker_Tracer", "muzzleFlash", "MagicMissileBlue", "MagicMissileGreen", "MagicMissilePurple", "MagicMissileYellow" })
			pooled.Add(Engine.Prefab("Weapons/" + name));
		pool.objectPrefabs = pooled.ToArray();
	}

	// Pick-ups drift about the arena, bouncing off the walls and each other, until the player touches one.
	// Each shows its name where the game shows its icon.
	static void PickUpOf<T>(string name, System.Action<T> set) where T : PickUp
	{
		// The key "Weapons/<name>PickUp" is what PickUpMonitor builds from PickUpNames; "Nuke",
		// for example, gives "Weapons/NukePickUp".
		Engine.RegisterPrefab("Weapons/" + name + "PickUp", () =>
		{
			// The 0.3 trigger set here is the one the Airbag setter later resizes, since set runs
			// after the object is built.
			GameObject go = Trigger(new GameObject(name + "PickUp"), 0.3f);
			// The tutorial's pointer follows items of type "pickUp", which is this tag.
			go.tag = "pickUp";
			go.AddComponent<Rigidbody>().isKinematic = true;
			go.AddComponent<CapMovementController>();
			go.AddComponent<PickUpBouncer>();
			Label(go, "Icon", name);
			set(go.AddComponent<T>());
			return go;
		});
	}

	// The tutorial's monitor puts its first pick-up beside the player and shows it with the camera.
	static GameObject PickUpMonitor(bool tutorial)
	{
		GameObject go = new GameObject("PickUpMonitor");
		PickUpManager manager = go.AddComponent<PickUpManager>();
		manager.numberOfPickUps = 2;
		// Walks the two arrays in step: entry i adds the i-th pick-up prefab and its share.
		for (int i = 0; i < PickUpNames.Length; i++)
		{
			manager.validPickUpPrefabs.Add(Engine.Prefab("Weapons/" + PickUpNames[i] + "PickUp"));
			manager.probabilities.Add(PickUpShares[i]);
		}
		if (tutorial)
		{
			GameObject spot = Child(go, "FirstPickUpSpot");
			// The spot is placed in world space at (2, 0, 0).
			spot.transform.position = new Vector3(2, 0, 0);
			go.AddComponent<PickUpPositionSetter>().positions.Add(spot);
			Child(go, "PickUpPointer").AddComponent<ItemTypFinderAndFollower>().itemType = "pickUp";
		}
		return go;
	}

	// The object's trigger kills the dots it touches, each leaving a DotDeath, counted for the weapon
	// (on the weapon's object that reports its end, when that is another).
	static GameObject Kills(GameObject go, WeaponCounterType type, GameObject weapon = null)
	{
		// With no weapon, the counter and the kill collider share go.
		KillCounter counter = (weapon ?? go).AddComponent<KillCounter>();
		counter.counterType = type;
		// The collider's kill data points at the counter, so every kill it makes is counted there.
		go.AddComponent<DotKillGenericCollider>().GetComponent<DotKillData>().killCounter = counter;
		go.GetComponent<DotKillData>().dotDeathPrefabName = "DotDeath";
		// Returns the object holding the counter, which is the object KillCombos expects.
		return weapon ?? go;
	}

	// So many kills by one weapon make a combo link.
	static GameObject KillCombos(GameObject weapon)
	{
		// The counter is read from the same object, so the caller must pass the object holding it:
		// the result of Kills, or one where a KillCounter was added first.
		weapon.AddComponent<KillCountComboMonitor>().killCounter = weapon.GetComponent<KillCounter>();
		return weapon;
	}
}

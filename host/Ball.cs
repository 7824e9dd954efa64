// The ball mode: its buttons in the main menu, the tutorial screen, the pinball-soccer table level, its
// ball, barriers, goals, stars, music and awards.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	public const string BallLevel = "BrimstoneSoccer_pinsoccer";

	static partial void BallInLevel(string level);

	static partial void RegisterBall()
	{
		Level(BallLevel, GameType.Lockdown);
		Engine.RegisterPrefab("GameUI/UI_BrimstoneTutorial", () =>
		{
			GameObject screen = Screen("UI_BrimstoneTutorial", false);
			Label(screen, "Tip", "Ram the ball into the goals and the bumpers. Light the stars for a superball.");
			Child(screen, "Skip").AddComponent<SkipBrimstoneTutButton>();
			return screen;
		});
		Engine.RegisterPrefab("Ball/SoccerBall", () =>
		{
			GameObject ball = new GameObject("SoccerBall");
			ball.tag = "soccerball";
			SoccerBall soccer = ball.AddComponent<SoccerBall>();
			SphereCollider col = ball.GetComponent<SphereCollider>();
			col.radius = 0.3f;
			col.isTrigger = true;
			ball.AddComponent<Rigidbody>().isKinematic = true;
			ball.GetComponent<CapMovementController>().direction = new Vector3(0f, 1f, 0f);
			ball.GetComponent<CapMovementController>().initToRandomDirection = false;
			Clips(ball, ("superball_Intro", 0.5f), ("superball_Outro", 0.5f));
			soccer.normalBallfbx = Child(ball, "NormalBall");
			soccer.superBallfbx = Child(ball, "SuperBall");
			return ball;
		});
		Engine.RegisterPrefab("Ball/BarrierDeath", () => DestroyAfter(new GameObject("BarrierDeath"), 0.5f));
		Engine.RegisterPrefab("Ball/Shockwave", () => DestroyAfter(new GameObject("Shockwave"), 0.5f));
		Engine.RegisterPrefab("Ball/Barriers", () =>
		{
			GameObject group = new GameObject("Barriers");
			foreach (Vector3 at in new[] { new Vector3(-2f, 1.5f, 0f), new Vector3(2.5f, 1.5f, 0f), new Vector3(-1f, -1.8f, 0f) })
			{
				GameObject barrier = Barrier();
				barrier.transform.parent = group.transform;
				barrier.transform.localPosition = at;
			}
			return group;
		});
		Engine.RegisterPrefab("Ball/DotWave", () =>
		{
			EnemyWaveRandom wave = new GameObject("DotWave").AddComponent<EnemyWaveRandom>();
			wave.minEnemies = 3;
			wave.maxEnemies = 5;
			return wave.gameObject;
		});
		// The table's spawner: a group of bumper baddies, then a few dots, round and round.
		Engine.RegisterPrefab("Ball/Spawners", () =>
		{
			GameObject go = new GameObject("BallSpawners");
			go.tag = "enemySpawner";
			go.AddComponent<SpawnerComponent>().gateList = new List<SpawnerComponent.SpawnerGate> { SpawnerGate(1000, true, 8f, "Ball/Barriers", "Ball/DotWave") };
			return go;
		});
		Engine.RegisterPrefab("Ball/PointPopOut", () =>
		{
			GameObject pop = DestroyAfter(new GameObject("PointPopOut"), 1f);
			pop.AddComponent<tk2dTextMesh>();
			pop.AddComponent<ScorePopOutCombiner>();
			Child(pop, "Shadow").AddComponent<tk2dTextMesh>();
			return pop;
		});
		Engine.RegisterPrefab("Ball/WallStar", () =>
		{
			GameObject star = new GameObject("WallStar");
			star.AddComponent<WallStar>();
			Clips(star, ("WallStarArrive", 0.5f));
			return star;
		});
		// The star beam: from its wall across the table, killing the barriers in its way.
		Engine.RegisterPrefab("Ball/LaserBlast", () =>
		{
			GameObject blast = DestroyAfter(new GameObject("LaserBlast"), 1f);
			GameObject beam = Child(blast, "Beam");
			beam.transform.localPosition = new Vector3(0f, -3.2f, 0f);
			Trigger(beam, new Vector3(1.2f, 6.4f, 1f));
			beam.AddComponent<Rigidbody>().isKinematic = true;
			DribbleBlaster blaster = beam.AddComponent<DribbleBlaster>();
			blaster.deathPrefab = Engine.Prefab("Ball/BarrierDeath");
			blaster.blastComboName = "Star Beam";
			blaster.multiBlastComboName = "Multi Beam";
			return blast;
		});
	}

	// The mode's buttons in the main menu, shown once the add-on is bought: play opens the tutorial on the
	// way into the table. The purchase's sound, and the menu's camera that flashes white for it.
	static void BallInMenu(GameObject screen, DLCPurchaseListener.DLCPurchaseFinishedData addOn, GameObject buttons)
	{
		GameObject play = Child(buttons, "PlayBrimstone");
		play.AddComponent<PickLevelButton>().levelName = BallLevel;
		play.AddComponent<GenericGoToScreenButton>().targetScreenName = "UI_BrimstoneTutorial";
		addOn.unlockSoundClip = new AudioClip();
		addOn.unlockSoundClip.name = "brimstone_unlocked";
		GameObject camera = Child(screen, "MenuCamera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraWhiteFlash>().whiteSprite = Child(camera, "WhiteFlash").AddComponent<tk2dSprite>();
	}

	// The table: launcher and intro, soccer goals, the wall goals that light the stars, the stars, the
	// score keeper, the perfect-hit combo, the announcer, the bonus-round music and a weighted switch.
	static partial void BallInLevel(string level)
	{
		if (level != BallLevel) return;
		GameObject.Find("GameController").GetComponent<GameFlowControl>().waveSpawnersPrefab = Engine.Prefab("Ball/Spawners");

		new GameObject("BallLauncher").AddComponent<BallLauncher>().ballPrefab = Engine.Prefab("Ball/SoccerBall");
		// The intro animation's event launches the ball as the countdown ends; its punk fanfare plays till then.
		GameObject intro = new GameObject("PinballIntro");
		intro.AddComponent<PinballIntroHook>().Invoke("LaunchBall", 3f);
		PunkMusic punk = intro.AddComponent<PunkMusic>();
		GameObject killer = Child(intro, "PunkMusicKiller");
		killer.SetActive(false);
		killer.AddComponent<PunkMusicKiller>().music = punk;
		GameObjectEnablerHelper launched = new GameObjectEnablerHelper();
		launched.target = killer;
		launched.delay = 3f;
		intro.AddComponent<GameObjectToggler>().objects = new List<GameObjectEnablerHelper> { launched };
		// A crash starts the table over; the ball mode's awards.
		new GameObject("QuickReset").AddComponent<QuickReset>();
		GameObject achievements = GameObject.Find("Achievements");
		foreach (System.Type trigger in new[] { typeof(BumpThatTrigger), typeof(FeelTheBurnTrigger), typeof(HotPotatoTrigger), typeof(ShootForTheStarsTrigger), typeof(WishUponAStarBeamTrigger) })
			achievements.AddComponent(trigger);

		GoalSwitcher switcher = new GameObject("SoccerGoals").AddComponent<GoalSwitcher>();
		switcher.goals = new List<GameObject>();
		foreach (float x in new[] { -5.2f, 5.2f })
		{
			GameObject goal = Child(switcher.gameObject, x < 0 ? "GoalLeft" : "GoalRight");
			goal.transform.position = new Vector3(x, 0f, 0f);
			Trigger(goal, new Vector3(1f, 1.6f, 1f));
			goal.AddComponent<GoalTrigger>();
			switcher.goals.Add(goal);
		}

		GoalArray walls = new GameObject("WallGoals").AddComponent<GoalArray>();
		walls.switchInterval = 6f;
		walls.minGoals = 1;
		walls.maxGoals = 3;
		walls.goals = new List<GameObject>();
		foreach (Vector3 at in new[] { new Vector3(-3f, 3.2f, 0f), new Vector3(3f, 3.2f, 0f), new Vector3(-3f, -3.2f, 0f), new Vector3(3f, -3.2f, 0f) })
		{
			GameObject goal = Child(walls.gameObject, "WallGoal" + walls.goals.Count);
			goal.transform.position = at;
			Trigger(goal, new Vector3(2.6f, 0.8f, 1f));
			SuperBallCounter counter = goal.AddComponent<SuperBallCounter>();
			counter.laserOrientation = at.y > 0 ? 90f : 270f;
			counter.shockwavePrefab = Engine.Prefab("Ball/Shockwave");
			counter.laserBlastPrefab = Engine.Prefab("Ball/LaserBlast");
			walls.goals.Add(goal);
		}

		GameObject stars = new GameObject("BgStars");
		Clips(stars, ("DING", 0.3f), ("bgDeath", 1f), ("BSPB_BgStarsSuperball", 1f));
		StarMonitor monitor = stars.AddComponent<StarMonitor>();
		monitor.wallStarPrefab = Engine.Prefab("Ball/WallStar");
		monitor.orderedStarList = new List<GameObject>();
		for (int i = 0; i < 10; i++)
		{
			GameObject star = Child(stars, "Star" + i);
			star.transform.position = new Vector3(-4.5f + i, 2.5f, 1f);
			Clips(star, ("BSPB_BgStarGlow", 1f)).wrapMode = WrapMode.Loop;
			monitor.orderedStarList.Add(star);
		}
		monitor.borders = new List<GameObject> { Child(stars, "BorderTop"), Child(stars, "BorderBottom") };

		new GameObject("PinballScoreKeeper").AddComponent<PinballScoreKeeper>().pointPopOutPrefab = Engine.Prefab("Ball/PointPopOut");
		new GameObject("PerfectCombo").AddComponent<PerfectBaddieHitComboMonitor>().perfectComboName = "Perfect";
		GameObject voice = new GameObject("Announcer");
		voice.AddComponent<BaronVoiceSystem>();
		voice.AddComponent<ComboVoiceListener>();
		GameObject music = new GameObject("BonusMusic");
		music.AddComponent<PlayBonusRoundMusic>();
		music.AddComponent<RevertToThemeFromBonusRound>();

		GameObject pad = new GameObject("WeightedSwitch");
		pad.transform.position = new Vector3(0f, -2.5f, 0f);
		Trigger(pad, new Vector3(1f, 0.6f, 1f)).AddComponent<Rigidbody>().isKinematic = true;
		WeightedSwitchController weighted = pad.AddComponent<WeightedSwitchController>();
		weighted.animComponent = Clips(pad, ("press", 0.2f), ("release", 0.2f), ("hum", 1f));
		weighted.animComponent.GetClip("hum").wrapMode = WrapMode.Loop;
		weighted.enterClipName = "press";
		weighted.exitClipName = "release";
		weighted.stayLoopName = "hum";
	}

	// A bumper baddie: its collider and its behaviours wait for the end of its spawn.
	static GameObject Barrier()
	{
		GameObject barrier = new GameObject("PinBarrier");
		barrier.tag = "pinbarrier";
		barrier.AddComponent<CapsuleCollider>().radius = 0.35f;
		barrier.collider.enabled = false;
		PinBarrier pin = barrier.AddComponent<PinBarrier>();
		// Of two barriers spawned on one spot, the older goes.
		barrier.AddComponent<StationaryDestroyer>();
		pin.health = 3;
		pin.normalDeathPrefab = Engine.Prefab("Ball/BarrierDeath");
		barrier.AddComponent<BumperBaddieStateMachine>();
		Clips(barrier, ("spawn", 1f), ("hit", 0.2f));
		return barrier;
	}
}

// Scene wiring, as the editor's button hook would: a tap picks the level that the next screens load.
public class PickLevelButton : MonoBehaviour
{
	public string levelName;

	void OnClick()
	{
		UIState.Instance.LevelToLoad = levelName;
	}
}

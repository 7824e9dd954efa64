// The round: the level scenes a mode loads, the loading screen, and the screens of a round.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	static partial void RegisterRound()
	{
		Engine.RegisterPrefab("GameUI/LoadingPrefab", () => new GameObject("LoadingPrefab"));
		Engine.RegisterScene("EmptyLoadingScene", () => new GameObject("SceneLoader").AddComponent<SceneLoader>());
		Level("Lockdown", GameType.Lockdown);
		Level("Classic", GameType.Lockdown);
		Level("Classic_oldschool", GameType.Lockdown);
		Level("CodeRed", GameType.Lockdown);
		Level("CodeRed_oldschool", GameType.Lockdown);

		foreach (string name in new[] { "Three", "Two", "One", "Go" })
		{
			Engine.RegisterPrefab("Round/Countdown" + name, () => DestroyAfter(new GameObject("Countdown" + name), 1.0f));
		}
		Engine.RegisterPrefab("Round/EnemyWaveRandom", () =>
		{
			GameObject go = new GameObject("EnemyWaveRandom");
			EnemyWaveRandom wave = go.AddComponent<EnemyWaveRandom>();
			wave.minEnemies = 6;
			wave.maxEnemies = 12;
			wave.cascades = true;
			return go;
		});
		Engine.RegisterPrefab("Round/WaveSpawners", () =>
		{
			GameObject go = new GameObject("WaveSpawners");
			go.AddComponent<SpawnerComponent>().gateList = new List<SpawnerComponent.SpawnerGate> { SpawnerGate(1000, true, 4.0f, "Round/EnemyWaveRandom") };
			return go;
		});
		Engine.RegisterPrefab("Round/EnemyDot", () =>
		{
			GameObject dot = new GameObject("EnemyDot");
			dot.tag = "enemyDot";
			EnemyDotAI ai = dot.AddComponent<EnemyDotAI>();
			ai.enemyRadius = 0.15f;
			dot.AddComponent<SphereCollider>().radius = 0.15f;
			dot.AddComponent<Rigidbody>().isKinematic = true;
			dot.AddComponent<KillPlayerDotCollider>().enemyAI = ai;
			// The dot's custom states, each off until the dot changes to it.
			foreach (System.Type state in new[] { typeof(CapturedEnemy), typeof(CatapultedEnemy), typeof(EnemyFollowPath), typeof(EnemyMoveToPoint), typeof(EnemyViralState), typeof(TurretShotEnemy), typeof(PhysicsDotBehavior) })
				((Behaviour)dot.AddComponent(state)).enabled = false;
			// Its sprite animation starts again each time the pool hands the dot out, and stops in a freeze.
			GameObject body = Child(dot, "Body");
			body.AddComponent<PoolSpriteAnimator>();
			body.AddComponent<FreezeSpriteAnimatorListener>();
			// What the weapons' triggers touch.
			GameObject hit = Child(dot, "DotCollider");
			hit.tag = "enemyDotCollider";
			hit.layer = LayerMask.NameToLayer("dotRayCollisionLayer");
			Trigger(hit, 0.15f);
			return dot;
		});
		// The intro ship's skid trails.
		Engine.RegisterPrefab("Round/SkidTrails", () =>
		{
			GameObject trails = new GameObject("SkidTrails");
			Label(trails, "SkidTrails", "skid trails");
			return trails;
		});
		Engine.RegisterPrefab("Round/DotDeath", () =>
		{
			GameObject death = new GameObject("DotDeath");
			DotDeathAnim anim = death.AddComponent<DotDeathAnim>();
			anim.timeToLive = 0.5f;
			anim.resetChildren = new List<PooledAnimatedSprite>();
			death.AddComponent<Rigidbody>().useGravity = false;
			return death;
		});

		Engine.RegisterPrefab("GameUI/UI_HUD", () => Screen("UI_HUD", false));
		Engine.RegisterPrefab("GameUI/UI_PauseScreen", () =>
		{
			GameObject screen = Screen("UI_PauseScreen", true);
			screen.AddComponent<PauseScreenData>().pauseLabel = Label(screen, "PauseTime", "");
			Child(screen, "Resume").AddComponent<ResumeGameButton>().screenReference = screen.GetComponent<GameScreen>();
			// The gauntlet's restarts: from the start (its progress cleared), or from the last checkpoint.
			Child(screen, "Restart").AddComponent<PauseRestartGauntlet>();
			Child(screen, "RestartCheckpoint").AddComponent<PauseRestartCheckpointGauntlet>();
			return screen;
		});
		Engine.RegisterPrefab("GameUI/UI_GameOver2", () =>
		{
			GameObject screen = Screen("UI_GameOver2", false);
			GameOverScreenData data = screen.AddComponent<GameOverScreenData>();
			data.scoreLabel = Label(screen, "FinalScore", "");
			Label(screen, "NewHighscore", "New highscore!").gameObject.AddComponent<HighscoreLabelToggler>();
			data.model = screen.AddComponent<LeaderboardModel>();
			GameOverCycleDifficultyButton difficulty = Child(screen, "Difficulty").AddComponent<GameOverCycleDifficultyButton>();
			difficulty.buttonLabel = Label(difficulty.gameObject, "DifficultyLabel", "");
			difficulty.difficulties = new List<DifficultyMode.DMode> { DifficultyMode.DMode.Easy, DifficultyMode.DMode.Normal, DifficultyMode.DMode.Hard };
			Child(screen, "Retry").AddComponent<GameOverRetryButton>().nextDifficulty = difficulty;
			Child(screen, "MainMenu").AddComponent<GameOverMainButton>();
			Child(screen, "Restart").AddComponent<GameOverRestartButton>().nextDifficulty = difficulty;
			Child(screen, "Leaderboard").AddComponent<GameOverLeaderboardButton>();
			Child(screen, "Share").AddComponent<GameOverShareScoreButton>();
			screen.AddComponent<GauntletGameOverUI>();
			ProgressInGameOver(screen);
			return screen;
		});
	}

	// A level of the classic kind: the player, the game controller with its countdown and waves, the
	// score keeper, the collision resolver, the combo monitor, the pool, the HUD and the pause trigger.
	static void Level(string name, GameType type, System.Action extras = null)
	{
		Engine.RegisterScene(name, () =>
		{
			GameObject camera = new GameObject("Main Camera");
			camera.tag = "MainCamera";
			camera.AddComponent<Camera>().orthographicSize = 3.2f;
			camera.AddComponent<CameraFollowPlayer>();
			BlurTrigger blur = camera.AddComponent<BlurTrigger>();
			blur.blurCamera = Child(camera, "BlurCamera");
			blur.blurCamera.AddComponent<Camera>();
			blur.blurMesh = Child(camera, "BlurMesh").AddComponent<MeshRenderer>();
			blur.blurMesh.sharedMaterial = new Material();
			camera.AddComponent<CameraZoomEffects>();

			GameObject bounds = new GameObject("WorldBounds");
			bounds.tag = "worldBounds";
			WorldBoundary boundary = bounds.AddComponent<WorldBoundary>();
			boundary.origin = new Vector3(-5.69f, 3.2f, 0);
			boundary.topLetterBoxCutOff = 0;

			GameObject player = new GameObject("Player");
			player.tag = "Player";
			player.AddComponent<SphereCollider>().radius = 0.25f;
			// The ship turns to the tilt, and faces it while it stands (its heading set before PlayerControl moves it).
			player.AddComponent<LastHeadingSetter>();
			player.AddComponent<PlayerControl>();
			Ship(player);
			ZenComboMonitor zen = player.AddComponent<ZenComboMonitor>();
			zen.zenTierTimes = new[] { 2.0f, 4.0f, 6.0f };
			zen.zenTierNames = new[] { "Zen", "Zen Master", "Zen Legend" };
			GameObject dotCollider = Child(player, "PlayerDotCollider");
			dotCollider.tag = "playerDotCollider";
			Trigger(dotCollider, 0.25f);

			GameObject controller = new GameObject("GameController");
			controller.tag = "GameController";
			GameFlowControl flow = controller.AddComponent<GameFlowControl>();
			flow.gameType = type;
			flow.threePrefab = Engine.Prefab("Round/CountdownThree");
			flow.twoPrefab = Engine.Prefab("Round/CountdownTwo");
			flow.onePrefab = Engine.Prefab("Round/CountdownOne");
			flow.goPrefab = Engine.Prefab("Round/CountdownGo");
			flow.waveSpawnersPrefab = Engine.Prefab("Round/WaveSpawners");

			GameObject scoreKeeper = new GameObject("ScoreKeeper");
			scoreKeeper.tag = "scoreKeeper";
			scoreKeeper.AddComponent<LeaderboardModel>();
			scoreKeeper.AddComponent<ScoreData>();
			scoreKeeper.AddComponent<GamesPlayedTracker>();
			scoreKeeper.AddComponent<TimePlayedTracker>();

			// The backdrop trails the camera; the intro flies the player in.
			FollowWithDampening backdrop = new GameObject("Backdrop").AddComponent<FollowWithDampening>();
			backdrop.target = camera.transform;
			backdrop.dampening = 0.5f;
			backdrop.startOnTarget = true;
			Intro();
			controller.AddComponent<DifficultyCurveHandler>();

			new GameObject("CollisionResolver").AddComponent<CollisionResolver>().playerObject = player;
			new GameObject("ComboMonitor").AddComponent<ComboMonitor>();
			ObjectPool pool = new GameObject("ObjectPool").AddComponent<ObjectPool>();
			pool.objectPrefabs = new[] { Engine.Prefab("Round/EnemyDot"), Engine.Prefab("Round/DotDeath") };

			GameObject hud = new GameObject("HUD");
			BasicScoreHUD score = hud.AddComponent<BasicScoreHUD>();
			score.scoreLabel = Label(hud, "Score", "0");
			score.highscoreLabel = Label(hud, "Highscore", "0");
			score.topScoreNameLabel = Label(hud, "HighscoreName", "");
			score.crownImage = Child(hud, "Crown");
			hud.AddComponent<ComboViewMonitor>().comboLabel = Label(hud, "Combo", "");

			hud.AddComponent<AchievementToastListener>();
			hud.AddComponent<ChallengeListener>();

			GameObject pause = Child(hud, "Pause");
			pause.tag = "pauseTrigger";
			pause.AddComponent<PauseTriggerListener>();
			// The level's screen, opened as the menus open theirs: the stack's bottom while the round plays.
			new GameObject("UIBootStrap").AddComponent<UIBootStrap>().startingScreenName = "UI_HUD";

			WavesInLevel(name);
			ProgressInLevel(name);
			WeaponsInLevel(name);
			BossesInLevel(name);
			BallInLevel(name);
			MusicInScene(name);
			MenusInLevel(name);
			CombosInLevel(name);
			if (extras != null) extras();
		});
	}

	// The ship's parts: the banking pivot with its animator, the thrust spring, the edges and the shadow.
	static void Ship(GameObject player)
	{
		GameObject pivot = Child(player, "Ship");
		Animator animator = pivot.AddComponent<Animator>();
		pivot.AddComponent<PlayerBankingControl>();
		player.AddComponent<PlayerAnimControl>().animator = animator;
		LeftRightBoundary edges = player.AddComponent<LeftRightBoundary>();
		edges.leftBoundaryInset = edges.rightBoundaryInset = 0.25f;

		PlayerSpringControl spring = Child(player, "Spring").AddComponent<PlayerSpringControl>();
		spring.player = player.GetComponent<PlayerControl>();
		spring.playerAnim = animator;
		spring.anchor = Child(spring.gameObject, "SpringAnchor");
		spring.anchor.AddComponent<Rigidbody>().isKinematic = true;
		spring.springPoint = Child(spring.gameObject, "SpringPoint").AddComponent<Rigidbody>();
		spring.springPoint.useGravity = false;
		spring.springPoint.gameObject.AddComponent<SpringJoint>().connectedBody = spring.anchor.GetComponent<Rigidbody>();
		spring.threshold = 1.0f;
		spring.maxDistance = 1.0f;
		spring.backMaxDistance = 0.5f;

		PlayerShadow shadow = new GameObject("PlayerShadow").AddComponent<PlayerShadow>();
		shadow.player = player;
		shadow.offset = new Vector3(0.1f, -0.15f, 0.1f);
	}

	// The intro: a ship flies in along its path to the player's place during the countdown, skids, and
	// hands over to the player, whose own ship is hidden until then. The game removes it at the start.
	static void Intro()
	{
		GameObject intro = new GameObject("PlayerIntro");
		intro.tag = "playerIntro";
		GameObject ship = Child(intro, "IntroShip");
		Label(ship, "IntroShip", "intro ship");
		iTweenPath path = intro.AddComponent<iTweenPath>();
		path.nodes = new List<Vector3> { new Vector3(-5.4f, -2.9f, 0), new Vector3(-3, 1.5f, 0), new Vector3(-1, 0.5f, 0), Vector3.zero };
		PlayerIntro flight = intro.AddComponent<PlayerIntro>();
		flight.playerIntroObject = ship;
		flight.playerPath = path;
		flight.particlePrefab = Engine.Prefab("Round/SkidTrails");
		// The clip moves the ship along the path and starts the skid as it lands.
		Animation anim = Clips(intro, ("PlayerIntro", 2.5f));
		anim.playAutomatically = true;
		anim.clip.SetCurve("", typeof(PlayerIntro), "deltaTime", new AnimationCurve(new Keyframe(0, 0), new Keyframe(2.5f, 1)));
		anim.clip.AddEvent(new AnimationEvent { time = 2.0f, functionName = "SpawnSkidTrails" });
		Child(intro, "HideShip").AddComponent<PlayerMeshHider>();
		PlayerMeshHider show = Child(intro, "ShowShip").AddComponent<PlayerMeshHider>();
		show.showMesh = true;
		show.delay = 2.5f;
	}
}

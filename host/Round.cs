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

		foreach (string count in new[] { "Three", "Two", "One", "Go" })
		{
			string name = count;
			Engine.RegisterPrefab("Round/Countdown" + name, () =>
			{
				GameObject go = new GameObject("Countdown" + name);
				go.AddComponent<DestroyObjectAfterElapsedTime>().timeToLive = 1.0f;
				return go;
			});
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
			SpawnerComponent spawner = go.AddComponent<SpawnerComponent>();
			SpawnerComponent.SpawnerGate gate = new SpawnerComponent.SpawnerGate();
			gate.spawnCount = 1000;
			gate.loopSpawnList = true;
			gate.spawnList = new List<SpawnerComponent.SpawnerDataEntry>();
			SpawnerComponent.SpawnerDataEntry entry = new SpawnerComponent.SpawnerDataEntry();
			entry.prefab = Engine.Prefab("Round/EnemyWaveRandom");
			entry.delayTilNextPrefab = 4.0f;
			gate.spawnList.Add(entry);
			spawner.gateList = new List<SpawnerComponent.SpawnerGate> { gate };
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
			Child(dot, "Body").AddComponent<FreezeSpriteAnimatorListener>();
			// What the weapons' triggers touch.
			GameObject hit = Child(dot, "DotCollider");
			hit.tag = "enemyDotCollider";
			hit.layer = LayerMask.NameToLayer("dotRayCollisionLayer");
			SphereCollider hitCollider = hit.AddComponent<SphereCollider>();
			hitCollider.radius = 0.15f;
			hitCollider.isTrigger = true;
			return dot;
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

		Engine.RegisterPrefab("GameUI/UI_PauseScreen", () =>
		{
			GameObject screen = Screen("UI_PauseScreen", true);
			screen.AddComponent<PauseScreenData>().pauseLabel = Label(screen, "PauseTime", "");
			Child(screen, "Resume").AddComponent<ResumeGameButton>().screenReference = screen.GetComponent<GameScreen>();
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

			GameObject bounds = new GameObject("WorldBounds");
			bounds.tag = "worldBounds";
			WorldBoundary boundary = bounds.AddComponent<WorldBoundary>();
			boundary.origin = new Vector3(-5.69f, 3.2f, 0);
			boundary.topLetterBoxCutOff = 0;

			GameObject player = new GameObject("Player");
			player.tag = "Player";
			player.AddComponent<SphereCollider>().radius = 0.25f;
			player.AddComponent<PlayerControl>();
			ZenComboMonitor zen = player.AddComponent<ZenComboMonitor>();
			zen.zenTierTimes = new[] { 2.0f, 4.0f, 6.0f };
			zen.zenTierNames = new[] { "Zen", "Zen Master", "Zen Legend" };
			GameObject dotCollider = Child(player, "PlayerDotCollider");
			dotCollider.tag = "playerDotCollider";
			SphereCollider trigger = dotCollider.AddComponent<SphereCollider>();
			trigger.radius = 0.25f;
			trigger.isTrigger = true;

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

			WavesInLevel(name);
			ProgressInLevel(name);
			WeaponsInLevel(name);
			BossesInLevel(name);
			BallInLevel(name);
			CombosInLevel(name);
			if (extras != null) extras();
		});
	}
}

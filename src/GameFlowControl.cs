/*
 * Runs one play session. Start resets shared counters and holds the player, the first Update
 * broadcasts GameSessionBegun and starts a three-two-one-go countdown, and StartGame then releases
 * the player and spawns the wave spawner and pick-up monitor. A preUnpause message replays the
 * countdown in real time. OnPlayerCrash and OnPlayerRevive switch the spawner and monitor off and
 * on, and EndGame tears the session down and shows the game-over screen. The static properties
 * find the active instance by its GameController tag.
 */
using UnityEngine;
using System.Collections;

public class GameFlowControl : MonoBehaviour {
	public GameType gameType;
	public GameObject threePrefab;
	public GameObject twoPrefab;
	public GameObject onePrefab;
	public GameObject goPrefab;
	
	public GameObject waveSpawnersPrefab;
	public GameObject pickUpMonitorPrefab;
	
	public bool allowPlayerRevives = true;
	
	bool gameStarted;
	/// <summary>
	/// Because this is static, IsGameOver can be read without an instance; Start clears it and
	/// EndGame sets it.
	/// </summary>
	static bool gameOver = false;
	
	public static bool IsGameOver { get { return gameOver; } }
	/// <summary>
	/// Finds the controller by tag on every read; with none in the scene, the game counts as
	/// started.
	/// </summary>
	public static bool GameHasStarted {
		get {
			GameObject go = GameObject.FindGameObjectWithTag("GameController");
			if(go != null) {
				GameFlowControl gameFlowControl = go.GetComponent<GameFlowControl>();
				return gameFlowControl.gameStarted;
			} else {
				return true;
			}
		}
	}
	
	public static GameType CurrentGameType {
		get {
			GameObject go = GameObject.FindGameObjectWithTag("GameController");
			if(go != null) {
				GameFlowControl gameFlowControl = go.GetComponent<GameFlowControl>();
				return gameFlowControl.gameType;
			} else {
				return GameType.Lockdown;
			}
		}
	}
	
	GameObject player;
	bool startCountDown;
	GameObject waveSpawner;	
	
	GameObject pickUpMonitor;
	PlayerControl playerControl;
	
	void Start() {
		SYVEVOAds.CacheInGame();
		Freezer.ClearFreezeStack();
		
		AwardManager awardManager = AwardManager.instance;
		
		gameStarted = false;
		startCountDown = true;
		gameOver = false;
		
		player = GameObject.FindGameObjectWithTag("Player");
		playerControl = player.GetComponent<PlayerControl>();
		// The player is held until StartGame clears this flag at the end of the countdown.
		playerControl.waitingOnCountDown = true;
		playerControl.revivalEnabled = allowPlayerRevives;
		
		Time.timeScale = 1;
		
		// Static counters persist across scenes, so each session starts them from zero.
		BossSpawnHandler.BOSS_COUNT = 0;
		AtomicShield.SHIELD_COUNT = 0;
		StickyShield.SHIELD_COUNT = 0;
		PunkMusic.PUNK_COUNT = 0;
	}
	
	void OnEnable() {
		Messenger.AddListener("preUnpause", StartResumeCountdown);
	}
	
	void OnDisable() {
		Messenger.RemoveListener("preUnpause", StartResumeCountdown);
	}
	
	void Update() {
		// This flag is set once per Start, so the broadcast and countdown run once; deferring them
		// to Update lets other objects' Start methods run first.
		if(startCountDown) {
			Messenger<GameType>.Invoke("GameSessionBegun", gameType);
			
			StartCoroutine(UpdateCountDown());
			startCountDown = false;
		}
	}
	
	IEnumerator UpdateCountDown() {
		Vector3 punchVal = (Vector3.one * 0.5f);
		
		if(threePrefab != null) {
			Instantiate(threePrefab);
		}
		
		// WaitForSeconds uses scaled time, which Start set to 1, so each step lasts one second.
		yield return new WaitForSeconds(1);

		if(twoPrefab != null) {
			Instantiate(twoPrefab);
		}
		
		yield return new WaitForSeconds(1);

		if(onePrefab != null) {
			Instantiate(onePrefab);
		}
		
		yield return new WaitForSeconds(1);
		if(goPrefab != null) {
			Instantiate(goPrefab);
			// Pausing is enabled only when a go prefab is assigned.
			Messenger.Invoke("EnablePausing");
		}
		
		StartGame();
	}
	
	void StartResumeCountdown() {
		StartCoroutine(UpdateResumeCountDown());
	}
	
	IEnumerator UpdateResumeCountDown() {
		Vector3 punchVal = (Vector3.one * 0.5f);
		
		float timeToWait = 1.0f;
		
		if(threePrefab != null) {
			SetupResumePrefab(Instantiate(threePrefab) as GameObject);
		}
		
		// Waits on real time rather than WaitForSeconds, which follows Time.timeScale, so each
		// step lasts one real second whatever the scale; go appears after three such steps, polled
		// once per frame.
		float timeToResume = Time.realtimeSinceStartup + timeToWait;
		while (Time.realtimeSinceStartup < timeToResume) {
		    yield return 0;
		}

		if(twoPrefab != null) {
			SetupResumePrefab(Instantiate(twoPrefab) as GameObject);
		}
		
		timeToResume = Time.realtimeSinceStartup + timeToWait;
		while (Time.realtimeSinceStartup < timeToResume) {
		    yield return 0;
		}

		if(onePrefab != null) {
			SetupResumePrefab(Instantiate(onePrefab) as GameObject);
		}
		
		timeToResume = Time.realtimeSinceStartup + timeToWait;
		while (Time.realtimeSinceStartup < timeToResume) {
		    yield return 0;
		}
		
		if(goPrefab != null) {
			SetupResumePrefab(Instantiate(goPrefab) as GameObject);
		}
	}
	
	/// <summary>
	/// Switches each known tween and the self-destruct timer to real time, matching the real-time
	/// waits above; any component the prefab lacks is skipped.
	/// </summary>
	void SetupResumePrefab(GameObject obj) {
		GoKitScaleTweenComponent scaleTween = obj.GetComponent<GoKitScaleTweenComponent>();
		if(scaleTween != null) {
			scaleTween.isTimeScaleIndependent = true;
		}
		
		GoKitColorTweenComponent colorTween = obj.GetComponent<GoKitColorTweenComponent>();
		if(colorTween != null) {
			colorTween.isTimeScaleIndependent = true;
		}
		
		DestroyObjectAfterElapsedTime destroyScript = obj.GetComponent<DestroyObjectAfterElapsedTime>();
		if(destroyScript != null) {
			destroyScript.useRealTimescale = true;
		}
		
		GoKitTweenFlowComponent tweenFlow = obj.GetComponent<GoKitTweenFlowComponent>();
		if(tweenFlow != null) {
			tweenFlow.isTimeScaleIndependent = true;
			tweenFlow.SetupFlow();
		}	
	}
	
	void FinishedCountdown() {

	}
	
	void StartGame() {
		playerControl.waitingOnCountDown = false;
		
		if(waveSpawnersPrefab != null) {
			waveSpawner = Instantiate(waveSpawnersPrefab) as GameObject;
		}
		
		if(pickUpMonitorPrefab != null) {
			pickUpMonitor = Instantiate(pickUpMonitorPrefab) as GameObject;
		}
		
		// Intro objects tagged playerIntro are destroyed once play begins.
		GameObject[] introTriggers = GameObject.FindGameObjectsWithTag("playerIntro");
		foreach(GameObject it in introTriggers) {
			Destroy(it);
		}
		
		gameStarted = true;
	}
	
	public void EndGame() {
		Time.timeScale = 1;
		TimeManager.timeScale = 1;
		
		BossSpawnHandler.BOSS_COUNT = 0;
		AtomicShield.SHIELD_COUNT = 0;
		StickyShield.SHIELD_COUNT = 0;
		gameOver = true;
		if(waveSpawner) {
			Destroy(waveSpawner);
		}
		
		if(pickUpMonitor) {
			Destroy(pickUpMonitor);
		}
		
		CollisionResolver.Instance.OnEndGame();
		
		ClearPickUps();
		ClearBosses();
		ClearWaveSpawners();
		
		GameObject pauseTrigger = GameObject.FindGameObjectWithTag("pauseTrigger");
		if(pauseTrigger) {
			Destroy(pauseTrigger);
		}
		
		// This throws if no object is tagged scoreKeeper; ScoreData.OnEndGame runs before
		// GameHasEnded is broadcast.
		ScoreData sc = GameObject.FindGameObjectWithTag("scoreKeeper").GetComponent<ScoreData>();
		sc.OnEndGame();
		
		Messenger.Invoke("GameHasEnded");
		
		// Replaces the top screen with the game-over screen.
		ScreenManager.instance.PopScreen();
		ScreenManager.instance.AddScreen("UI_GameOver2", 1.0f);
		
		
	}
	

	
	public void OnCompleteLevel() {
		playerControl.CompleteLevel();
	}
	
	void ClearPickUps() {
		GameObject[] pickups = GameObject.FindGameObjectsWithTag("pickUp");
		foreach(GameObject pu in pickups) {
			PickUp pc = pu.GetComponent<PickUp>();
			// Pick-ups are popped through PickUp rather than destroyed; tagged objects without
			// that component are left in place.
			if(pc != null) {
				pc.Pop();
			} else {
			}
		}
	}
	
	void ClearBosses() {
		GameObject[] bosses = GameObject.FindGameObjectsWithTag("boss");
		foreach(GameObject boss in bosses) {
			Destroy(boss);
		}
	}
	
	public static void ClearWaveSpawners() {
		GameObject[] spawns = GameObject.FindGameObjectsWithTag("enemySpawner");
		foreach(GameObject spawn in spawns) {
			Destroy(spawn);
		}
	}
	
	public void OnPlayerCrash() {
		if(waveSpawner != null) {
			// These are deactivated rather than destroyed so that OnPlayerRevive can turn the same
			// objects back on; bosses, pick-ups, enemy spawners and enemies are cleared outright.
			waveSpawner.SetActive(false);
		}
		
		if(pickUpMonitor != null) {
			pickUpMonitor.SetActive(false);
		}
		
		CollisionResolver.Instance.ClearAllEnemies();
		
		ClearPickUps();
		ClearBosses();
		ClearWaveSpawners();
		
		if(ComboMonitor.Instance != null) {
			ComboMonitor.Instance.EndCombo();
		}
	}

	
	/// <summary>
	/// Reactivates only what OnPlayerCrash deactivated; cleared enemies, pick-ups and bosses are
	/// not restored here.
	/// </summary>
	public void OnPlayerRevive() {
		if(waveSpawner != null) {
			waveSpawner.SetActive(true);
		}
		
		if(pickUpMonitor != null) {
			pickUpMonitor.SetActive(true);
		}		
	}
}

/*
 * Runs a boss entrance as a timed state machine that steps through fadeIn, dramaticPause,
 * dramaticPause2, fadeOut and bossIntro, then destroys itself. During fadeIn the game is frozen
 * through TimeManager and Freezer. When the pause ends, the intro object is removed and pickups,
 * dots, mini-bosses and player buffs are cleared. The boss prefab is then spawned, the boss music
 * starts, and an iris spotlight opens on the player, later widens and is switched off. Finally the
 * freeze is lifted and the screen flashes white.
 */
using UnityEngine;

[AddComponentMenu("SYVEVO/Tilt to Live 2/Boss/Boss Encounter Spawner")]
public class BossEncounterSpawner : MonoBehaviour {
	
	public GameObject bossIntroPrefab;
	public GameObject bossEncounterPrefab;
	
	public float timeTilFreeze = 1f;
	public float fadeInTime = 2f;
	public float dramaticPauseTime = 1f;
	public float spotLightTime = 1f;
	public float irisOutTime = 2f;
	public float bossIntroTime;

	private EncounterState state;
	/// <summary>
	/// Holds the time left in the current phase. Start replaces the initial 2 with fadeInTime, and
	/// each transition loads the next phase's duration.
	/// </summary>
	private float timeLeft = 2f;
	private PlayerControl plr;
	
	private IrisZoom zoomer;
	
	private float timeTilFreezeLeft;
	private bool frozen;
	
	private GameObject bossIntro;
	
	void Start() {
		frozen = false;
		timeTilFreezeLeft = timeTilFreeze;
		zoomer = Camera.main.GetComponent<IrisZoom>();
		state = EncounterState.fadeIn;
		plr = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>();
		bossIntro = Instantiate(bossIntroPrefab) as GameObject;
		timeLeft = fadeInTime;
	}

	void Update() {

		// Phases are timed with Time.deltaTime, while the freeze countdown below uses
		// TimeManager.deltaTime.
		timeLeft -= Time.deltaTime;
		
		if(state == EncounterState.fadeIn) {
			
			timeTilFreezeLeft -= TimeManager.deltaTime;
			// frozen makes the freeze happen once, although this branch runs every frame until
			// fadeIn ends. With the defaults of 1 and 2, the world freezes after about 1 s and the
			// phase changes at 2 s.
			if(timeTilFreezeLeft <= 0 && !frozen) {
				frozen = true;
				TimeManager.timeScale = 0;
				Freezer.FreezeAll();
			}

			if(timeLeft <= 0) {
				timeLeft = dramaticPauseTime;
				
				state = EncounterState.dramaticPause;
			}
		}
		
		else if(state == EncounterState.dramaticPause) {
			
			if(timeLeft <= 0) {
				Destroy(bossIntro);
				state = EncounterState.dramaticPause2;
				timeLeft = spotLightTime;
				
				SpawnBoss();
				ShowSpotLight();

				Fabric.EventManager.Instance.SetParameter("music/all_themes", "BossVolume", 1f, null);
				Fabric.EventManager.Instance.PostEvent("music/boss_theme", Fabric.EventAction.PlaySound, plr.gameObject);
			}
		}
		
		else if(state == EncounterState.dramaticPause2) {
			
			if(timeLeft <= 0) {
				state = EncounterState.fadeOut;
				timeLeft = irisOutTime;
				
				GrowSpotLight();
			}
		}

		else if(state == EncounterState.fadeOut) {
			
			if(timeLeft <= 0) {
				// bossIntroTime has no default, so if it is left at 0 the bossIntro phase ends on
				// its next frame.
				timeLeft = bossIntroTime;
				state = EncounterState.bossIntro;
				
				DisableSpotlight();
			}
		}
		
		else if(state == EncounterState.bossIntro) {
			
			if(timeLeft <= 0) {
				Freezer.UnfreezeAll();
				TimeManager.timeScale = 1;
				Camera.main.GetComponent<CameraWhiteFlash>().FlashWhite(0.5f);
				Destroy(gameObject);
			}
		}
	}
	
	void GrowSpotLight() {
		zoomer.AnimateZoom(0.5f, 30f, irisOutTime, iTween.EaseType.easeOutCubic);
	}
	
	void ShowSpotLight() {
		zoomer.enabled = true;
		zoomer.irisCenter = plr.gameObject.transform.position;
		zoomer.irisSize = 0f;
		// The opening animation gets half of spotLightTime as its duration, which is 0.5 s with
		// the default of 1 s.
		zoomer.AnimateZoom(0.01f, 0.5f, spotLightTime/2, iTween.EaseType.easeOutElastic);
	}
	
	void DisableSpotlight() {
		zoomer.enabled = false;
	}
	
	void SpawnBoss() {
		ClearPickUps();
		ClearDots();
		ClearMiniBosses();
		ClearPlayerBuffs();
		Instantiate(bossEncounterPrefab);
	}
	
	void ClearPickUps() {
		GameObject[] pickUps = GameObject.FindGameObjectsWithTag("pickUp");
		foreach(GameObject g in pickUps) {
			PickUp p = g.GetComponent<PickUp>();
			if(p != null) {
				p.Pop();	//for cleaning up
			}
		}
	}
	/// <summary>
	/// Unlike the other clearing steps it is public and static. It clears every enemy held by
	/// CollisionResolver and then the wave spawners.
	/// </summary>
	public static void ClearDots() {
		CollisionResolver resolver = CollisionResolver.Instance;
		resolver.ClearAllEnemies();		
		GameFlowControl.ClearWaveSpawners();
	}
	
	void ClearMiniBosses() {
		GameObject[] foundMiniBosses = GameObject.FindGameObjectsWithTag("boss");
		foreach(GameObject g in foundMiniBosses) {
			GameObject.Destroy(g);
		}
	}
	
	void ClearPlayerBuffs() {
		
		MaceWeapon.CleanUpAllMaces();
		
		// also need to freeze if this is destroyed
		GameObject[] foundMarks = GameObject.FindGameObjectsWithTag("marknexecute");
		var hadMarks = foundMarks.Length > 0;
		foreach(GameObject mark in foundMarks) {
			mark.GetComponent<MarknExecuteManager>().CleanUp();
		}
		// Applies the encounter's freeze again after the cleanups, but only when at least one mark
		// was cleaned up.
		if (hadMarks) {
			TimeManager.timeScale = 0;
			Freezer.FreezeAll();
		}
		
		StickyShield.CleanUpStickyShields();
		AtomicShield.CleanUpAtomicShields();
		// also need to freeze if this is destroyed
		GameObject[] foundCannons = GameObject.FindGameObjectsWithTag("spacelaser");
		var hadCannons = foundCannons.Length > 0;
		foreach(GameObject spaceLaser in foundCannons) {
			spaceLaser.GetComponent<PlanetCrackerManager>().CleanUp();
		}
		// Same pattern as for marks: the freeze is reapplied only if some space laser was found.
		if (hadCannons) {
			TimeManager.timeScale = 0;
			Freezer.FreezeAll();
		}
		
		BrimstoneRoller.CleanUpAllBrimstones();
		
		// Dual lasers are cancelled by a message to any listener, not by a direct call.
		Messenger.Invoke("cancelAllDualLasers");
		
		CinematicFilter.SetCinematicFilter(false);
	}
}

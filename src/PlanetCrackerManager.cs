/*
 * Drives the planet cracker sequence through the timed states Intro, Cracking and Outro. Start
 * stops game time, freezes physics, spawns the satellite scene, broadcasts satelliteStarted,
 * flashes white and switches off the cinematic filter. When Intro ends, it broadcasts
 * satelliteEnded, removes the satellite scene, spawns the beam and zooms to fit. When Cracking
 * ends, it flashes, disables sun shafts and unzooms. When Outro ends, CleanUp restores time and
 * physics and reports the beam as finished.
 */
using UnityEngine;

public class PlanetCrackerManager : MonoBehaviour {

    public GameObject satScenePrefab;
    public GameObject beamPrefab;
    GameObject satScene;

    public Vector3 spawnOffset = Vector3.zero;

    public float crackingTime = 3.0f;
    public float shakeAmount = 0.3f;
    PlanetCrackerStates currentState;

    public float introTime = 0.5f;
    public float outroTime = 0.5f;

    GameObject beam;

    /// <summary>
    /// Records whether the cinematic filter was on when Start switched it off.
    /// </summary>
    bool _wasCinematicOn;

	// Use this for initialization
	void Start () {
        currentState = PlanetCrackerStates.Intro;
        TimeManager.timeScale = 0.0f;

        satScene = Instantiate(satScenePrefab) as GameObject;

        Messenger.Invoke("satelliteStarted");

        Camera cam = Camera.main;
        cam.GetComponent<CameraWhiteFlash>().FlashWhite(1.0f);

        Freezer.FreezeAll();

        _wasCinematicOn = CinematicFilter.IsCinematicFilterOn();
        if(_wasCinematicOn)
        {
            CinematicFilter.SetCinematicFilter(false);
        }
	}
	
	// Update is called once per frame
	void Update () {

        // While the game is paused, none of the phase timers advance.
        if (PauseManager.instance.isPaused)
            return;

        if (currentState == PlanetCrackerStates.Intro) {
            // The phases use Time.deltaTime, because TimeManager.timeScale stays at zero
            // throughout.
            introTime -= Time.deltaTime;
            UpdateIntro();

            if (introTime <= 0) {
                Messenger.Invoke("satelliteEnded");
                Destroy(satScene);
                SetupBeamIntro();
                currentState = PlanetCrackerStates.Cracking;
            }
        } else if ( currentState == PlanetCrackerStates.Cracking) {
            crackingTime -= Time.deltaTime;
            UpdateCracking();

            if (crackingTime <= 0){
                currentState = PlanetCrackerStates.Outro;
                SetupBeamOutro();
            }
        } else if ( currentState == PlanetCrackerStates.Outro) {
            outroTime -= Time.deltaTime;
            UpdateOutro();

            if (outroTime <= 0) {
                CleanUp();
            }
        }
	}

    public void CleanUp() {
        TimeManager.timeScale = 1.0f;
        Freezer.UnfreezeAll();
        // The broadcast carries the beam object, not this manager.
        Messenger<GameObject>.Invoke("weaponFinished", beam);
        Destroy(beam);
        Destroy(gameObject);
    }

    void SetupBeamIntro()
    {
        beam = Instantiate(beamPrefab, gameObject.transform.position + spawnOffset, Quaternion.identity) as GameObject;
        Camera.main.GetComponent<CameraSetup>().ZoomToFit();
    }

    void SetupBeamOutro()
    {
        Camera.main.GetComponent<CameraWhiteFlash>().FlashWhite(1.0f);
        // Sun shafts are switched off here at the start of Outro, before the beam's own OnDisable
        // runs.
        Camera.main.GetComponent<SunShafts>().enabled = false;
        Camera.main.GetComponent<CameraSetup>().UnzoomToFit();
    }

    void UpdateIntro()
    {

    }

    void UpdateCracking()
    {

    }

    void UpdateOutro()
    {

    }
}

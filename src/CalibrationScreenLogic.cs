/*
 * Runs the tilt calibration screen. It saves custom as the position preference, spawns a player
 * and a calibration camera, and turns on the player's calibration control after one real-time
 * second. The player is hidden when this screen exits, and both spawned objects are destroyed with
 * this component. ResetPlayer moves the player back to its spawn point and sends recalibrate.
 */
using UnityEngine;
using System.Collections;

public class CalibrationScreenLogic : MonoBehaviour {

    public GameObject playerPrefab;
    public GameObject calibrationCameraPrefab;
    private GameObject _player;
    private GameObject _camera;
    private Vector3 _origPos;

	// Use this for initialization
	void Start () {
        PlayerPrefs.SetString("positionPreference", "custom");
        _player = Instantiate(playerPrefab) as GameObject;
		(_player.GetComponent (typeof(PlayerControlForCalibration)) as MonoBehaviour).enabled = false;
        _origPos = _player.transform.position;
        _camera = Instantiate(calibrationCameraPrefab) as GameObject;
        StartCoroutine(WaitToEnable(1));
	}

    void OnEnable()
    {
        Messenger<GameScreen>.AddListener("exitingGameScreen", OnScreenExit);
    }

    void OnDisable()
    {
        Messenger<GameScreen>.RemoveListener("exitingGameScreen", OnScreenExit);
    }

    void OnDestroy()
    {
        Destroy(_player);
        Destroy(_camera);
    }

    void OnScreenExit(GameScreen screen)
    {
        // Exits of other screens are ignored.
        if (screen == GetComponent<GameScreen>())
        {
            _player.SetActive(false);
        }
    }

    void EnablePlayer()
    {
		(_player.GetComponent (typeof(PlayerControlForCalibration)) as MonoBehaviour).enabled = true;
    }

    public void ResetPlayer()
    {
        _player.transform.position = _origPos;
        Messenger.Invoke("recalibrate");
    }

    IEnumerator WaitToEnable(int timeToWait)
    {
        // Counts real time rather than scaled time, so the wait still ends when the time scale is
        // zero.
        float timeToResume = Time.realtimeSinceStartup + timeToWait;
        while (Time.realtimeSinceStartup < timeToResume)
        {
            yield return 0;
        }
        EnablePlayer();
    }

	// Update is called once per frame
	void Update () {

	}
}

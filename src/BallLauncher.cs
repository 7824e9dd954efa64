/*
 * Spawns a ball at launchPosition with a speed boost each time a "LaunchPinball" message arrives
 * while enabled, and resets the goal trigger count on start.
 */
using UnityEngine;

public class BallLauncher : MonoBehaviour {

	public GameObject ballPrefab;
	public Vector3 launchPosition;

	/// <summary>
	/// Holds only the latest spawned ball; each launch overwrites it.
	/// </summary>
	GameObject _ball;
	
	// Use this for initialization
	void Start () {
		SuperBallCounter.GoalTriggers = 0;
	}
	
	void OnEnable() {
		Messenger.AddListener("LaunchPinball", KickOff);
	}
	
	void OnDisable() {
		Messenger.RemoveListener("LaunchPinball", KickOff);
	}

	// Update is called once per frame
	void Update () {
	}

	void KickOff() {
		_ball = Instantiate(ballPrefab, launchPosition, Quaternion.identity) as GameObject;
		_ball.GetComponent<SoccerBall>().BoostSpeed();
	}
}

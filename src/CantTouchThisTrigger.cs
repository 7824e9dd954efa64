/*
 * Unlocks the Can't Touch This achievement once the player has been alive and past the countdown
 * for more than maxTime seconds in total, then disables itself.
 */
using UnityEngine;

public class CantTouchThisTrigger : MonoBehaviour {
	private PlayerControl _control;
	public int thresholdCheck = 1;  	// in seconds
	public int maxTime = 120;
	private float _timeElapsed;
	private float _nextCheckTime;
	
	void Start () {
		_control = GetComponent<PlayerControl>();
		_timeElapsed = 0;
	}
	
	void Update () {
		if(!_control.waitingOnCountDown && _control.IsAlive()) {
			_timeElapsed += Time.deltaTime;
			if(_timeElapsed > _nextCheckTime) {
				_nextCheckTime = _timeElapsed + thresholdCheck;
			}
			if(_timeElapsed > maxTime) {
				AwardManager.instance.UnlockAchievement("Can't Touch This");
				this.enabled = false;
			}
		}
	}
}

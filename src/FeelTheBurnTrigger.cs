/*
 * Unlocks the Feel The Burn achievement after maxKills barrier kills by superball, counted through
 * a Messenger listener added in OnEnable. It then disables itself, and OnDisable removes the
 * listener.
 */
using UnityEngine;

public class FeelTheBurnTrigger : MonoBehaviour {
	private int _kills;
	public int maxKills = 6;
	
	void Start () {
		_kills = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnEnable() {	
		Messenger<PinBarrier>.AddListener("KilledBarrierViaSuperball", OnSuperballKill);
	}
	
	void OnDisable() {	
		Messenger<PinBarrier>.RemoveListener("KilledBarrierViaSuperball", OnSuperballKill);
	}
	
	void OnSuperballKill(PinBarrier barrier) {
		_kills++;
		CheckKills();
	}
	
	private void CheckKills() {
		if(_kills >= maxKills) {
			AwardManager.instance.UnlockAchievement("Feel The Burn");
			enabled = false;
		}
	}
}

/*
 * Unlocks the Bump That achievement after maxKills barrier kills, counting normal, superball and
 * starbeam kills through Messenger events. Listeners are added in OnEnable and removed in
 * OnDisable, so disabling the component after the unlock also stops the counting.
 */
using UnityEngine;

public class BumpThatTrigger : MonoBehaviour {
	/// <summary>
	/// Reset only in Start, so the count carries over if the component is disabled and enabled
	/// again.
	/// </summary>
	private int _kills;
	public int maxKills = 25;
	// Use this for initialization
	void Start () {
		_kills = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnEnable() {	
		Messenger<PinBarrier>.AddListener("KilledBarrier", OnNormalKill);
		Messenger.AddListener("Starbeamkill", OnStarbeamkill);
		Messenger<PinBarrier>.AddListener("KilledBarrierViaSuperball", OnSuperballKill);
	}
	
	void OnDisable() {	
		Messenger<PinBarrier>.RemoveListener("KilledBarrierViaSuperball", OnSuperballKill);
		Messenger.RemoveListener("Starbeamkill", OnStarbeamkill);
		Messenger<PinBarrier>.RemoveListener("KilledBarrier", OnNormalKill);
	}
	
	void OnStarbeamkill() {
		_kills++;
		CheckKills();
	}
	
	void OnSuperballKill(PinBarrier barrier) {
		_kills++;
		CheckKills();
	}
	
	void OnNormalKill(PinBarrier barrier) {
		_kills++;
		CheckKills();
	}
	
	private void CheckKills() {
		if(_kills >= maxKills) {
			AwardManager.instance.UnlockAchievement("Bump That");
			enabled = false;
		}
	}
}

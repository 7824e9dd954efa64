/*
 * Crashes a killable player that touches this trigger, provided the component is enabled, its
 * object is active and the activated flag is set.
 */
using UnityEngine;

[AddComponentMenu("SYVEVO/Tilt to Live 2/Boss/Kill Player Collider")]
public class KillPlayerCollider : MonoBehaviour {
	[HideInInspector]
	public bool activated = true;
	
	// Use this for initialization
	void Start () {
		activated = true;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	private void OnTriggerStay(Collider other) {
		// Checking on stay as well as enter lets a player already inside be killed once the flag
		// or the player's killability changes.
		OnHitEnemy(other);
	}
	
	private void OnTriggerEnter(Collider other) {
		OnHitEnemy(other);
	}
	
	private void OnHitEnemy(Collider other) {
		if (!enabled || !gameObject.activeInHierarchy) {
			return;
		}

		//proceed with special checks:
		if (!activated) {
			return;
		}
		
		if(other.gameObject.CompareTag("Player")) {
			PlayerControl ctrl = other.gameObject.GetComponent<PlayerControl>();
			if (ctrl.IsKillable()) {
				ctrl.CrashAndBurn();
			}
		}
	}
}

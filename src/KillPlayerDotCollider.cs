/*
 * Crashes a killable player whose dot collider touches this trigger, but only while the linked
 * enemy is alive and not skipping collision resolution, and while neither the sticky nor the
 * atomic shield count is above zero.
 */
using UnityEngine;

public class KillPlayerDotCollider : MonoBehaviour {
	public EnemyDotAI enemyAI;
	
	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	private void OnTriggerStay(Collider other) {
		OnHitDot(other);
	}
	
	private void OnTriggerEnter(Collider other) {
		OnHitDot(other);
	}

	
	private void OnHitDot(Collider other) {
		if (!enabled || !gameObject.activeInHierarchy) {
			return;
		}
		
		if(other.gameObject.CompareTag("playerDotCollider")) {
			// The player's tagged dot collider is a child, and PlayerControl sits on its parent.
			PlayerControl ctrl = other.gameObject.transform.parent.gameObject.GetComponent<PlayerControl>();
			
			if (enemyAI.skipCollisionResolution) {
				return;
			}
			
			if (ctrl.IsKillable() && enemyAI.health > 0 && StickyShield.SHIELD_COUNT == 0 && AtomicShield.SHIELD_COUNT == 0) {
				
				ctrl.CrashAndBurn();
			}
		}
	}
}

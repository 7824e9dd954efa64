/*
 * When an enemy dot's trigger touches this object, the enemy is killed through the shared
 * collision resolver and a "dotKillGenericCollider" message is broadcast with this object.
 */
using UnityEngine;

[RequireComponent(typeof(DotKillData))]
public class DotKillGenericCollider : MonoBehaviour {
	public Transform deathOrigin;

	private CollisionResolver _resolver;
	private DotKillData _data;
	
	private void Start () {
		_resolver = CollisionResolver.Instance;
		_data = gameObject.GetComponent<DotKillData>();
	}
	
	private void OnTriggerEnter(Collider other) {
		if (!enabled) {
			return;
		}
		if (other.gameObject.CompareTag("enemyDotCollider")) {
			//calculate the death direction:
			OnHitDot(other);
		}
	}
	
	private void OnTriggerStay(Collider other) {
		if (!enabled) {
			return;
		}
		// Handling stay as well as enter catches a dot that was already overlapping when this
		// component was re-enabled.
		if (other.gameObject.CompareTag("enemyDotCollider")) {
			//calculate the death direction:
			OnHitDot(other);
		}
	}
	
	
	private void OnHitDot(Collider other) {
		// The tagged collider is a child, and the EnemyDotAI sits on its parent.
		EnemyDotAI enemyAI = other.gameObject.transform.parent.gameObject.GetComponent<EnemyDotAI>();
		
		if (enemyAI.skipCollisionResolution) {
			return;
		}
		
		Transform origin = deathOrigin;
		if (deathOrigin == null) {
			origin = gameObject.transform;
		}
		
		// The direction points from the origin to the enemy, flattened to the XY plane and then
		// normalized: enemy (3,4,2) and origin (0,0,0) give (0.6,0.8,0).
		enemyAI.deathDirection = (enemyAI.gameObject.transform.position - origin.position);
		enemyAI.deathDirection.z = 0;
		enemyAI.deathDirection.Normalize();
		enemyAI.health = 0;
		_resolver.KillEnemy(enemyAI, _data);
		
		Messenger<GameObject>.Invoke("dotKillGenericCollider", gameObject);
	}
}

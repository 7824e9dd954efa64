/*
 * Runs a crate boss whose collider ignores the top wall so it can fly off the top. A destroyed
 * weak point knocks the crate upward with a random sideways push and spin. The boss ends in one of
 * two ways. Defeat drops a jewel at each marker. If the fuse runs out, physics dots spawn at the
 * markers, are blasted outward from the collider and the boss is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class CrateBoss : MonoBehaviour {

	public List<GameObject> dotSpawnMarkers;
	public GameObject crateRigidBody;
	public GameObject colliderObject;
	
	public float explosionForce = 40f;
	public float explosionRadius = 2f;
	
	// Use this for initialization
	void Start () {
		// let him fly!
		GameObject topWall = GameObject.FindGameObjectWithTag("topWall");
		Physics.IgnoreCollision(colliderObject.collider, topWall.collider);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnDrawGizmos() {
		Gizmos.DrawWireSphere(gameObject.transform.position, explosionRadius);
	}
	
	public void OnBossDefeated() {
		SpawnJewelsOnCrate();
	}
	
	void SpawnDotsOnCrate() {
		foreach(GameObject dsm in dotSpawnMarkers) {
			GameObject dot = EnemyDotAI.CreateEnemyDot(dsm.transform.position);
			// A null dot stops the loop, so later markers spawn nothing.
			if (dot == null){
				return;
			}
			EnemyDotAI eai = dot.GetComponent<EnemyDotAI>();
			eai.disableBounceMovement = true;
			PhysicsDotBehavior pb = dot.GetComponent<PhysicsDotBehavior>();
			pb.AddExplosionForce(explosionForce, colliderObject.transform.position, explosionRadius);
			eai.ChangeToState("PhysicsDotBehavior");
		}
	}
	
	void SpawnJewelsOnCrate() {
		foreach(GameObject dsm in dotSpawnMarkers) {
			JewelItem.CreateJewel(dsm.transform.position);
		}
	}
	
	public void OnWeakpointDestroyed() {
		// The impulse is 3 upward plus a sideways part between -1 and 1, for example (0.4, 3, 0).
		crateRigidBody.rigidbody.AddForce( Vector3.up*3f + Vector3.right*Random.Range(-1f, 1f) , ForceMode.Impulse );
		crateRigidBody.rigidbody.AddTorque( Vector3.forward*Random.Range(-0.1f, 0.1f), ForceMode.Impulse );		
	}
	
	public void FuseRanOut() {
		SpawnDotsOnCrate();
		Destroy(this.gameObject);
	}
}

/*
 * Drives an axe-shaped boss. On Start it launches the axe body to the right with a spin. It also
 * stops each listed collider from touching the left, top and bottom walls and every crate box, and
 * squashes the flash object to zero height. When the boss is defeated or the axe hits a wall, a
 * dot is created at each marker, takes on the axe body's motion and switches to physics-driven
 * behaviour. Hitting the wall also destroys the whole boss object.
 */
using UnityEngine;
using System.Collections.Generic;

public class AxeBoss : MonoBehaviour {

	public GameObject axeBody;
	public List<GameObject> dotSpawnMarkers;
	public List<GameObject> colliders;
	public GameObject flash;
	
	// Use this for initialization
	void Start () {
		// The rightward impulse of 4 matches the force later given to each spawned dot in
		// SpawnDotsOnAxe.
		axeBody.rigidbody.AddForce( new Vector3(4f,0,0), ForceMode.Impulse );
		axeBody.rigidbody.AddTorque( Vector3.forward * (-0.5f), ForceMode.Impulse );
		
		GameObject leftWall = GameObject.FindGameObjectWithTag("leftWall");
		GameObject topWall = GameObject.FindGameObjectWithTag("topWall");
		GameObject bottomWall = GameObject.FindGameObjectWithTag("bottomWall");
		GameObject[] crateBoxes = GameObject.FindGameObjectsWithTag("crateBox");
		
		foreach(GameObject col in colliders)
		{
			Physics.IgnoreCollision(col.collider, leftWall.collider);
			Physics.IgnoreCollision(col.collider, topWall.collider);
			Physics.IgnoreCollision(col.collider, bottomWall.collider);
			
			foreach(GameObject cb in crateBoxes)
				Physics.IgnoreCollision(cb.collider, col.collider);
		}
		
		iTween.ScaleTo(flash, iTween.Hash("y", 0, "easetype", iTween.EaseType.easeOutExpo,  "time", 0.6f, "delay", 0.3f));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnBossDefeated() {
		SpawnDotsOnAxe();
	}
	
	void SpawnDotsOnAxe() {
		foreach(GameObject dsm in dotSpawnMarkers) {
			GameObject dot = EnemyDotAI.CreateEnemyDot(dsm.transform.position);
			// CreateEnemyDot can return null; the loop then stops, so markers after that one get
			// no dot.
			if (dot == null){
				return;
			}
			EnemyDotAI eai = dot.GetComponent<EnemyDotAI>();
			eai.disableBounceMovement = true;
			PhysicsDotBehavior pb = dot.GetComponent<PhysicsDotBehavior>();
			pb.TransferEnergy(axeBody.rigidbody);
			pb.SetInitialForce(Vector3.right*4f);
			eai.ChangeToState("PhysicsDotBehavior");
		}
	}
	
	public void HitWall() {
		SpawnDotsOnAxe();
		Destroy(this.gameObject);
	}
}

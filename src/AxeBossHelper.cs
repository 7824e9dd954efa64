/*
 * Sits on the axe body and starts it at a random rotation about the z axis. On hitting the right
 * wall it turns kinematic and tells the owning AxeBoss, and it crashes the player on contact when
 * the player is killable.
 */
using UnityEngine;

public class AxeBossHelper : MonoBehaviour {
	
	public GameObject axeBossScriptOwner;
	
	// Use this for initialization
	void Start () {
		
		gameObject.transform.rotation = Quaternion.AngleAxis(Random.Range(0,360), Vector3.forward);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter(Collision collision)  {
		if (collision.gameObject.CompareTag ("rightWall")) {
			gameObject.rigidbody.isKinematic = true;
			AxeBoss axeScript = axeBossScriptOwner.GetComponent<AxeBoss>();
			axeScript.HitWall();
		} 
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.CompareTag ("Player")) {
			PlayerControl plr = other.gameObject.GetComponent<PlayerControl>();
			if (plr.IsKillable()) {
				plr.CrashAndBurn();
			}
		} 
	}
}

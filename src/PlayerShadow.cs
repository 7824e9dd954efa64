/*
 * Each frame after movement, keeps this object at the player's position plus offset with the
 * player's local rotation, and destroys it when a PlayerDied message arrives.
 */
using UnityEngine;

public class PlayerShadow : MonoBehaviour {

	public Vector3 offset;
	public GameObject player;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnEnable() {
		Messenger.AddListener( "PlayerDied", new Callback(PlayerDeleted) );
	}
	
	void OnDisable() {
		Messenger.RemoveListener( "PlayerDied", new Callback(PlayerDeleted) );
	}
	
	void PlayerDeleted() {
		Destroy(gameObject);
	}
	
	void LateUpdate() {
		gameObject.transform.localRotation = player.transform.localRotation;
		gameObject.transform.position = player.transform.position + offset;
	}

}

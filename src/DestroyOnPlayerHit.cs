/*
 * Destroys its own game object when the player crashes, listening for that message only while
 * enabled.
 */
using UnityEngine;

public class DestroyOnPlayerHit : MonoBehaviour {
	// Use this for initialization
	void OnEnable() {
		Messenger.AddListener("PlayerCrashedAndBurned", OnPlayerHit);
	}
	
	void OnDisable() {
		Messenger.RemoveListener( "PlayerCrashedAndBurned", OnPlayerHit );
	}
	
	void OnPlayerHit() {
		DestroyObject(this.gameObject);
	}
}

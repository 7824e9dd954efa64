/*
 * Makes the player's collider solid when a BossSpawned message arrives and turns it back into a
 * trigger on dotValueMultipliedPopOut, listening only while enabled.
 */
using UnityEngine;

public class PlayerColliderControl : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}

	void OnEnable()
	{ 
		Messenger.AddListener("dotValueMultipliedPopOut", new Callback( OnBossDied) );
		Messenger.AddListener("BossSpawned", new Callback( OnBossSpawned) );
	}
	
	void OnDisable() 
	{ 
		// Removal with a fresh Callback works because delegates to the same method and target
		// compare equal.
		Messenger.RemoveListener("dotValueMultipliedPopOut", new Callback( OnBossDied) );
		Messenger.RemoveListener("BossSpawned", new Callback( OnBossSpawned) );
	}
	
	void OnBossSpawned()
	{ 
		gameObject.collider.isTrigger = false;
	}
	
	void OnBossDied()
	{ 
		gameObject.collider.isTrigger = true;
	}
}

using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu ("SYVEVO/Tilt to Live 2/Boss/Boss Spawn Handler")]
public class BossSpawnHandler : MonoBehaviour {
	
	public List<GameObject> spawnLocations;
	/// <summary>
	/// Live boss count shared by all instances. It rises in Start, falls in OnDestroy and never
	/// goes below zero. "BossSpawned" tells of each boss; "dotValueMultipliedPopOut" of the last one gone.
	/// </summary>
	public static int BOSS_COUNT = 0;
	
	void Start () {
		BOSS_COUNT++;
		Messenger.Invoke("BossSpawned");
		if(spawnLocations.Count > 0) {	
			int indx = Random.Range (0, spawnLocations.Count);
			Vector3 spawnPos = spawnLocations[indx].transform.position;
			
			// z is forced to 0 whatever the marker's depth. With no markers the boss keeps its own
			// position.
			spawnPos.z = 0;
			gameObject.transform.position = spawnPos;
	
		}
	}
	
	void OnDestroy() {
		if(BOSS_COUNT == 1) Messenger.Invoke("dotValueMultipliedPopOut");
		BOSS_COUNT--;
		if(BOSS_COUNT < 0) {
			BOSS_COUNT = 0;
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}

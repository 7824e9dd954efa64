/*
 * Submits one origin position per wave enemy to the wave base and spawns the boss prefab when
 * asked.
 */
using UnityEngine;

public class DotBombBossSpawner : EnemyWaveBase {

	#region Old Refactor

	public GameObject dotBombBossPrefab;

	#endregion

	// Use this for initialization
	void Start () {

		int enemyCount = GetEnemyCount();

		Vector3[] spawnLocations= new Vector3[enemyCount];

		for (int i = 0; i< enemyCount; i++){
			spawnLocations[i] = Vector3.zero;
		}

		SubmitEnemyList (spawnLocations);
	}
		
	protected override void SpawnEnemy(Vector3 pos){
		// Ignores pos, so Instantiate without a position places the boss at the prefab's own saved
		// transform.
		Instantiate (dotBombBossPrefab);
	}
}

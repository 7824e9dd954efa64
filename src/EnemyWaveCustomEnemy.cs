using UnityEngine;

public class EnemyWaveCustomEnemy : MonoBehaviour 
{
	public GameObject enemyPrefab;
	
	// Use this for initialization
	void Start () 
	{
		// instantiate all of the enemies
		InstantiateEnemies();
		
		// kill this game object, its no longer useful
		Destroy(gameObject);
	}
	
	void InstantiateEnemies ()
	{
		for (int i = 0; i < gameObject.transform.childCount; i++)
		{
			Vector3 position = gameObject.transform.GetChild(i).position;
			// Spawns a plain prefab copy with no bounce animation, unlike the dot waves.
			Instantiate(enemyPrefab, position, Quaternion.identity);
		}
	}
	
	void Update ()
	{
	
	}
}

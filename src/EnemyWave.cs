using UnityEngine;

public class EnemyWave : MonoBehaviour {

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
		// Each child transform marks one enemy position; the children themselves are not spawned.
		for (int i = 0; i < gameObject.transform.childCount; i++)
		{
			Vector3 position = gameObject.transform.GetChild(i).position;
			GameObject enemy = EnemyDotAI.CreateEnemyDot( position);
			
			if (enemy == null)
			{
				// A null dot stops the whole loop, so later children get no enemy.
				return;
			}
			
			EnemyDotAI dot = enemy.GetComponent<EnemyDotAI>();
			dot.BounceAppear();
		}
		
	}
	
	void Update ()
	{
	
	}
}

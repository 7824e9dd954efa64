/*
 * Places each enemy uniformly at random within the rectangle bounded by the world boundary's left,
 * right, bottom and top edges, at z of zero, then submits the points to the base wave to spawn.
 */
using UnityEngine;

// Spawns enemies at random positions inside the world bounds
public class EnemyWaveRandom : EnemyWaveBase 
{
	// Use this for initialization
	void Start () 
	{	
		int enemyCount = GetEnemyCount();
		
		Vector3[] spawnPositions = new Vector3[enemyCount];
		
		WorldBoundary bounds = GameObject.FindGameObjectWithTag("worldBounds").GetComponent<WorldBoundary>();
		
		float left = bounds.Left;
		float right = bounds.Right;
		
		float top = bounds.Top;
		float bottom = bounds.Bottom;
		
		for (int i = 0; i < spawnPositions.Length; i++)
		{
			Vector3 spawnPosition = new Vector3( Random.Range(left, right), Random.Range(bottom, top), 0);
			spawnPositions[i] = spawnPosition;
		}
		
		SubmitEnemyList(spawnPositions);
	}
}

/*
 * Builds a ring of enemy spawn points and hands them to the base wave for spawning. Start spaces
 * the enemies evenly around the ring by rotating a radius vector about the z axis. The ring is
 * centred on centerPosition, or on the player plus offsetFromPlayer. Points outside the world
 * boundary are dropped unless allowSpawnsOutsideArena is set. OnDrawGizmos previews the ring using
 * the min or max count.
 */
using UnityEngine;
using System.Collections.Generic;

// Spawns enemies in a circle (live outside screen now)
public class EnemyWaveCircle : EnemyWaveBase 
{
	public Vector3 offsetFromPlayer = Vector3.zero;
	public bool spawnOnPlayer;
	public float radius = 1;

	public Vector3 centerPosition = Vector3.zero;
	WorldBoundary boundary;
	public bool allowSpawnsOutsideArena = true;

	// Use this for initialization
	void Start () 
	{
		boundary = GameObject.FindGameObjectWithTag("worldBounds").GetComponent<WorldBoundary>();

		int enemyCount = GetEnemyCount();
		
		// Angle between neighbours: 6 enemies give 60 degrees, so the first point lies radius
		// along x and each next one is turned a further 60 degrees about z.
		float thetaScale = 360.0f/enemyCount;
		Quaternion rotation = Quaternion.AngleAxis(thetaScale, Vector3.forward);
		Vector3 directionVector = Vector3.right * radius;
		
		Vector3[] spawnPositions = new Vector3[enemyCount];
		
		Vector3 circleCenterPos = centerPosition;
		if (spawnOnPlayer)
		{
			circleCenterPos = GameObject.FindGameObjectWithTag("Player").transform.position;
		}

		List<Vector3> validPositions = new List<Vector3>();

		for (int i = 0; i < enemyCount; i++)
		{	
			Vector3 pos = circleCenterPos;
			if (spawnOnPlayer)
			{
				pos += offsetFromPlayer;
			}

			spawnPositions[i] = pos + directionVector;
			
			// create the 
			directionVector = rotation * directionVector;

			// check if it is in bounds, if necessary
			if (allowSpawnsOutsideArena || boundary.PointInBounds(spawnPositions[i]))
			{
				validPositions.Add(spawnPositions[i]);
			}
		}
		
		SubmitEnemyList(validPositions.ToArray());
	}
	
	void OnDrawGizmos()
	{
		Gizmos.color = Color.red;
		
		int enemyCount = minEnemies;
		if (displayMaxEnemies)
		{
			enemyCount = maxEnemies;
		}
		
		float thetaScale = 360.0f/enemyCount;
		Quaternion rotation = Quaternion.AngleAxis(thetaScale, Vector3.forward);
		
		float gizmoSize = gizmoDotSize;

		

		Vector3 directionVector = Vector3.right * radius;
		
		for (int i = 0; i < enemyCount; i++)
		{
			// The preview always starts from centerPosition, since the player is not looked up
			// here.
			Vector3 pos = centerPosition;
			if (spawnOnPlayer)
			{
				pos += offsetFromPlayer;
			}

			Gizmos.DrawSphere( pos + directionVector, gizmoSize);
			
			// create the 
			directionVector = rotation * directionVector;
		}
	}

}

/*
 * Sends enemy dots from random points inside a set of box areas toward a region around crossPoint.
 * Start picks one spawn point per enemy and submits them to the base wave. SpawnEnemy aims each
 * dot at a random point near crossPoint and gives it a random speed. OnDestroy removes the
 * spawn-area objects together with the wave.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyWaveInvade : EnemyWaveBase 
{
	public float minDotSpeed = 0.5f;
	public float maxDotSpeed = 2;
	
	public Vector3 crossPoint;
	public float crossRadius;
	
	public List<BoxCollider> spawnAreas; 

	// Use this for initialization
	void Start () 
	{	
		int enemyCount = GetEnemyCount();
		Vector3[] spawnPositions = new Vector3[enemyCount];
		
		for (int i = 0; i < enemyCount; i++)
		{	
			spawnPositions[i] = GetSpawnPosition();
		}
		
		SubmitEnemyList(spawnPositions);
	}

	void OnDestroy()
	{
		// cleanup structure
		foreach (BoxCollider collider in spawnAreas)
		{
			Destroy(collider.gameObject);
		}
	
		spawnAreas.Clear();
	}
	
	Vector3 GetSpawnPosition()
	{
		int spawnAreaCount = spawnAreas.Count;
		
		// The int overload of Random.Range excludes its upper bound, so the index always falls
		// inside the list.
		int chosenSpawn = Random.Range(0, spawnAreaCount);
		
		BoxCollider spawnArea = spawnAreas[chosenSpawn];
		
		// Offsets lie within plus or minus the collider's extents on x and y, and are added to the
		// area's transform position, which also supplies z.
		Vector3 randomSpawnOffset = new Vector3( Random.Range( -spawnArea.bounds.extents.x, spawnArea.bounds.extents.x ),
			Random.Range( -spawnArea.bounds.extents.y, spawnArea.bounds.extents.y ),
			0); 
			
		return randomSpawnOffset + spawnArea.gameObject.transform.position;
		
	}
	
	void OnDrawGizmos()
	{
		Gizmos.DrawSphere(crossPoint, 0.25f);
		Gizmos.DrawWireSphere(crossPoint, crossRadius);
	}
	
	protected override void SpawnEnemy(Vector3 pos)
	{
		GameObject enemy = EnemyDotAI.CreateEnemyDot(pos);
		
		if (enemy == null)
		{
			return;
		}
		
		EnemyDotAI dot = enemy.GetComponent<EnemyDotAI>();
		dot.BounceAppear();
		
		
		// motherfuckers talk about being efficient
		dot.targetStateAfterBounceAppear = "TurretShotEnemy";
				
		TurretShotEnemy turretShot = enemy.GetComponent<TurretShotEnemy>();
		
		// this is a mess
		// just find a point in the target and point yourself there
		Vector3 crossPoint = GetTargetPoint();
		Vector3 diff = crossPoint - pos;
		turretShot.direction = diff.normalized;
		
		
		turretShot.speed = Random.Range(minDotSpeed, maxDotSpeed);
		
		turretShot.timeOut = 10f; // longer run time
	}
	
	Vector3 GetTargetPoint()
	{
		Vector3 target = crossPoint;
		// The jitter fills a square with sides of twice crossRadius around crossPoint, not the
		// drawn circle.
		target.x += Random.Range( -crossRadius, crossRadius );
		target.y += Random.Range( -crossRadius, crossRadius );
		
		return target;
	}
}

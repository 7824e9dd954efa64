/*
 * Places enemies in a ring around a NinjaLauncher and hands them over in a captured state. Start
 * computes ring offsets around the origin and gives the launcher the enemy count. Each dot is
 * created at the launcher position plus its offset, with its collider off, and is parented to the
 * launcher. When the base wave removes itself, OnRemoveFromGame tells the launcher to start
 * launching.
 */
using UnityEngine;

// same as circle wave but says "this number of enemies"
// releases them into a ninja launcher when it reaches 0
public class EnemyWaveNinjaCircle : EnemyWaveBase 
{
	public NinjaLauncher launcher;

	public float radius = 1;

	// Use this for initialization
	void Start () 
	{
		int enemyCount = GetEnemyCount();
		
		float thetaScale = 360.0f/enemyCount;
		Quaternion rotation = Quaternion.AngleAxis(thetaScale, Vector3.forward);
		Vector3 directionVector = Vector3.right * radius;
		
		Vector3[] spawnPositions = new Vector3[enemyCount];
		
		for (int i = 0; i < enemyCount; i++)
		{	
			Vector3 circleCenterPos = Vector3.zero;
			
			spawnPositions[i] = circleCenterPos + directionVector;
			
			// create the 
			directionVector = rotation * directionVector;
		}
		
		// This is set before SubmitEnemyList, so the count is already in place before the base
		// Update spawns any dot.
		launcher.enemiesToSpawn = enemyCount;
		
		SubmitEnemyList(spawnPositions);
	}
	
	protected override void SpawnEnemy(Vector3 pos)
	{
		GameObject enemy = EnemyDotAI.CreateEnemyDot(launcher.gameObject.transform.position + pos);
		
		if (enemy == null)
		{
			return;
		}
		
		enemy.collider.enabled = false; // it is on sheepherding line
		
		
		EnemyDotAI dot = enemy.GetComponent<EnemyDotAI>();
		dot.BounceAppear();
		
		
		// motherfuckers talk about being efficient
		dot.targetStateAfterBounceAppear = "CapturedEnemy";
		
		launcher.AddEnemy(dot);
		dot.gameObject.transform.parent = launcher.gameObject.transform;
		
	}
	
	protected override void OnRemoveFromGame ()
	{
		launcher.StartLaunching();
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
			// The preview centres the ring on this object, while real spawns centre on the
			// launcher.
			Vector3 circleCenterPos = gameObject.transform.position;
			Gizmos.DrawSphere( circleCenterPos + directionVector, gizmoSize);
			
			// create the 
			directionVector = rotation * directionVector;
		}
	}
}

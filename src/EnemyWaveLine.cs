/*
 * Spawns enemies at evenly spaced points from point1 to point2, and can launch each dot along a
 * fixed direction. Start builds the points and submits them to the base wave. OnDrawGizmos
 * previews the same points with the min or max count.
 */
using UnityEngine;

public class EnemyWaveLine : EnemyWaveBase 
{
	public Vector3 point1 = Vector3.zero;
	public Vector3 point2 = new Vector3(0,0.5f,0);
	
	public bool shootInDirection;
	public Vector3 direction = Vector3.zero;

	// Use this for initialization
	void Start () 
	{	
		int enemyCount = GetEnemyCount();

		Vector3 currentPoint = point1;
		Vector3 difference = point2 - point1;
		// get scale for total enemies spawned
		difference *= (1 / (float)enemyCount);
		
		// Both ends are included, giving enemyCount plus one points. With 4, the step is a quarter
		// of the segment, so points sit at 0, 0.25, 0.5, 0.75 and 1 of the way.
		Vector3[] spawnPositions = new Vector3[enemyCount + 1];
		
		for (int i = 0; i <= enemyCount; i++)
		{	
			spawnPositions[i] = currentPoint;
			
			currentPoint += difference;
		}
		
		SubmitEnemyList(spawnPositions);
	}
	
	void OnDrawGizmos()
	{
		Gizmos.color = Color.red;
		
		int enemyCount = minEnemies;
		if (displayMaxEnemies)
		{
			enemyCount = maxEnemies;
		}
		
		// start spawning
		Vector3 currentPoint = point1;
		Vector3 difference = point2 - point1;
		// get scale for total enemies spawned
		difference *= (1 / (float)enemyCount);
		
		float gizmoSize = gizmoDotSize;

		for (int i = 0; i <= enemyCount; i++)
		{
			Gizmos.DrawSphere(currentPoint, gizmoSize);
			
			currentPoint += difference;
		}
	}
	
	protected override void SpawnEnemy(Vector3 pos)
	{
		if (shootInDirection)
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
			// The launched dot keeps the speed its EnemyDotAI already has, and a zero direction
			// stays zero after normalizing.
			turretShot.speed = dot.currentSpeed;
			turretShot.direction = direction.normalized;
		}
		else
		{
			base.SpawnEnemy(pos);
		}
	}
}

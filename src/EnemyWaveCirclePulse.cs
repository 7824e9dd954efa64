using UnityEngine;

// blasts enemies in circles outward over time
public class EnemyWaveCirclePulse : EnemyWaveBase 
{
	public int minCircles;
	public int maxCircles;
	public float delayBetweenCircles;
	public float dotSpeed;
	
	float enemiesPerCircle;
	
	int circleCount;
	float timeTilCircleSpawn;
	
	int currentCircleCount; // circles spawned
	
	// Use this for initialization
	void Start () 
	{
		// Kept as float so the angle step below divides without integer truncation.
		enemiesPerCircle = GetEnemyCount();
		circleCount = GetCircleCount();
		
		timeTilCircleSpawn = delayBetweenCircles;
		
		// Base Start is not run; this sets the flag and the spawn delay directly because no enemy
		// list is submitted.
		timeLeftTilSpawn = spawnDelayInSeconds;
		_initialized = true;
	}
	
	public override void Update()
	{
		if (IsTimeLeftTilSpawn())
			return;
		
		timeTilCircleSpawn -= TimeManager.deltaTime;
		if (timeTilCircleSpawn <= 0)
		{
			timeTilCircleSpawn = delayBetweenCircles;
			SpawnCircle();
			currentCircleCount++;
			
			// spawned all circles, shut down
			if (currentCircleCount >= circleCount)
			{
				RemoveFromGame();
			}
		}
	}
	
	int GetCircleCount()
	{
		return GetInterpolatedCount(minCircles, maxCircles);
	}
	
	void SpawnCircle()
	{		
		// Example: 6 dots per circle gives 60 degree steps, so every circle fires along the same
		// six directions.
		float thetaScale = 360.0f/enemiesPerCircle;
		
		float angle = 0; // start at 0
		
		Vector3 spawnPosition = gameObject.transform.position;
		
		for (int i = 0; i < enemiesPerCircle; i++)
		{
			SpawnDot(spawnPosition, angle);
			angle += thetaScale;
		}
	}
	
	void SpawnDot(Vector3 pos, float angle)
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
		turretShot.speed = dotSpeed;
		turretShot.direction = new Vector3(Mathf.Cos(angle * Mathf.Deg2Rad), Mathf.Sin(angle * Mathf.Deg2Rad), 0);
	}
}

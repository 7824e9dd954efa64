using UnityEngine;

// Base for all enemy wave scripts.
// Goes through process of spawning all enemies and releasing them one by one or cascading
// Position spawn at the center of the object (basically just uses its own vector3)
public class EnemyWaveBase : MonoBehaviour 
{
	public int minEnemies = 1; // scale with level difficulty
	public int maxEnemies = 1;
	public bool cascades; // spawn one at a time
	public float delayBetweenCascades = 0.2f;
	public float spawnDelayInSeconds;
	public bool displayMaxEnemies;
	public bool _editorInitialized;

	// hold list of ennemy enemy spawns
	private Vector3[] _enemiesToSpawn;

	protected float timeLeftTilSpawn;
	private float timeLeftTilCascadeSpawn;

	public bool _initialized;
	
	private int _spawnIndex;
	
	public static float gizmoDotSize = 0.05f;

	// Use this for initialization
	void Start () 
	{
	}

	public int GetEnemyCount()
	{
		return GetInterpolatedCount(minEnemies, maxEnemies);
	}
	
	public int GetInterpolatedCount(int min, int max)
	{
		float difference = max - min;
		
		// Fraction of max difficulty. Example: min 2, max 10, difficulty 5 of 20 gives 2 + (int)(8
		// * 0.25) = 4. Integer truncation rounds down, and max is reached only at max difficulty.
		float levelLerp = (float)DifficultyCurveHandler.currentDifficulty * 1.0f / (float)DifficultyCurveHandler.maxDifficulty;
		
		return min + (int)(difference * levelLerp);
	}
	
	// catchall update function
	public virtual void Update ()
	{
		// Nothing happens until a subclass calls SubmitEnemyList.
		if (!_initialized)
			return;
		
		// if not refractory, update timer
		if (IsTimeLeftTilSpawn())
			return;

		if (cascades)
		{
			timeLeftTilCascadeSpawn -= TimeManager.deltaTime;
			// The first enemy comes one delayBetweenCascades after the spawn delay ends, then one
			// per delay.
			if (timeLeftTilCascadeSpawn < 0) 
			{		
				timeLeftTilCascadeSpawn = delayBetweenCascades;
				SpawnNextEnemy();
			}
		}
		else // spawn all at the same time
		{
			SpawnAllEnemies();
		}
	}

	// returns true if the wave should wait to spawn enemies
	protected bool IsTimeLeftTilSpawn()
	{
		// Returns false once the delay runs out, and on every later call, since the timer is never
		// reset upward.
		if (timeLeftTilSpawn > 0)
		{
			timeLeftTilSpawn -= TimeManager.deltaTime;
			if (timeLeftTilSpawn > 0)
				return true;
		}

		return false;
	}
	
	protected void SubmitEnemyList( Vector3[] locations )
	{
		_enemiesToSpawn = locations;
		// Resets every timer and the index, so a second submit restarts the wave.
		timeLeftTilSpawn = spawnDelayInSeconds;
		timeLeftTilCascadeSpawn = delayBetweenCascades;
		_initialized = true;
		
		_spawnIndex = 0;
	}
	
	void SpawnNextEnemy()
	{
		// An empty list has nothing to spawn, so the wave ends at once.
		if (_enemiesToSpawn.Length == 0)
		{
			RemoveFromGame();
			return;
		}
		Vector3 spawnPos = _enemiesToSpawn[_spawnIndex];
		SpawnEnemy( spawnPos );
		
		if (_spawnIndex ==  _enemiesToSpawn.Length - 1)
		{
			// Destroy takes effect at frame end, so the index increment below still runs safely.
			RemoveFromGame();
		}
		
		_spawnIndex++;
		// else will despawn at the next frame
	}
	
	void SpawnAllEnemies()
	{
		foreach( Vector3 spawnPos in _enemiesToSpawn )
		{
			SpawnEnemy( spawnPos );
		}
		
		// kill this
		RemoveFromGame();
	}

	protected virtual void SpawnEnemy(Vector3 pos)
	{
		GameObject enemy = EnemyDotAI.CreateEnemyDot( pos );
		
		if (enemy == null)
		{
			return;
		}
		
		EnemyDotAI dot = enemy.GetComponent<EnemyDotAI>();
		dot.BounceAppear();
	}
	
	protected void RemoveFromGame()
	{
		OnRemoveFromGame();
		Destroy(gameObject);
	}

	protected virtual void OnRemoveFromGame()
	{
	}
}

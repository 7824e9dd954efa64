using UnityEngine;
using System;
using System.Collections.Generic;
			
/// <summary>
/// Spawns a wave of skewers from random points in spawnAreas, each aimed at the player's position
/// at the moment it fires, with a warning sign where its path meets the warning border.
/// </summary>
public class SkewerWaveGauntlet : MonoBehaviour {
	public bool cascades;
	public float spawnDelayInSeconds;
	public bool displayMaxEnemies;

	[HideInInspector]
	public bool _editorInitialized = false;

	public int minSpeed;
	public int maxSpeed;
	public float delayBetweenCascades = 0.2f;
	public int minEnemies = 1;
	public int maxEnemies = 1;

	public static float gizmoDotSize = 0.05f;
	
	//bounds of the area over which the skewers will be spawned
	public Vector3 boundsOffset;		//offset from the center of the camera
	public Vector3 boundsScale;		//relative scale of spawn area. ex: 1 means same size as camera, 0.8 means 80% of the camera's size and so on....

	//area in which enemies will spawn
	public List<BoxCollider> spawnAreas;

	//area in which warning signs will spawn (outside of this region, warning signs will not spawn)
	public BoxCollider warningSpawnBorder;

	//player position
	private GameObject player;
	private float curSpeed;

    // skewers to be spawned
	private Vector3[] _enemiesToSpawn;

    // how much time to wait before spawning the gauntlet obstacles
    private float timeLeftTilSpawn;
	
    // time remaining tilnext cascade
    private float timeLeftTilCascadeSpawn;

	[HideInInspector]
	public bool _initialized = false;

	private int _spawnIndex;


    // random speed picked
    private int _randSpeed;


	void Awake()
	{
		// -1 marks that no speed has been picked yet.
		_randSpeed = -1;
	}

	// Use this for initialization
	void Start () {
		//determine the current speed
		curSpeed = GetRandomCount(minSpeed, maxSpeed);

		//get player
		player = GameObject.FindGameObjectWithTag("Player");

		//generate locations
		int count = GetEnemyCount();
		// GetEnemyCount can return 0, giving an empty array that Update must still handle.
		Vector3[] locations = new Vector3[count];
		for(int i = 0; i < count; i++)
		{
			locations[i] = GetSpawnPosition();
		}
		
		//submit enemy
		SubmitEnemyList(locations);
	}

	public int GetEnemyCount()
	{
		return GetRandomCount(minEnemies, maxEnemies);
	}
	
	/// <summary>
	/// Unity's int Range excludes its max, so the +1 makes max inclusive, e.g. (1, 3) yields 1, 2
	/// or 3.
	/// </summary>
	public int GetRandomCount(int min, int max)
	{
		return UnityEngine.Random.Range (min, max + 1);
	}
	
	void Update()
	{
		if(!_initialized)
		{
			// Nothing runs until SubmitEnemyList has stored the positions and timers.
			return;
		}
		
		if(IsTimeLeftTilSpawn())
		{
			return;
		}

		// if we cascade, spawn one at a time based on a time interval
		if(cascades)
		{
			timeLeftTilCascadeSpawn -= TimeManager.deltaTime;
			// Resetting to the full delay rather than adding it back drops any overshoot, so
			// spacing is at least delayBetweenCascades; the first cascade spawns only after one
			// delay has run out past the initial delay.
			if(timeLeftTilCascadeSpawn<0)
			{
				timeLeftTilCascadeSpawn = delayBetweenCascades;
				SpawnNextEnemy();
			}

		}
		else
		{
            // Everything is spawned in one frame and the object is destroyed, so this runs once.
            SpawnAllEnemies();
		}
		
	}
	
	float GetAspectRatio()
	{
		return Camera.main.aspect;
	}
	
	float GetCameraHeight()
	{
		// Fixed world height; width follows from the aspect, e.g. 6.4 * 1.5 = 9.6.
		return 6.4f;
	}
	
	float GetCameraWidth()
	{
		return GetCameraHeight() * GetAspectRatio();
	}
	
	float GetBoundsWidth()
	{
		// On three-inch screens the bounds come from the camera size and boundsScale; otherwise
		// from the warningSpawnBorder collider.
		if(DeviceInfo.IsOnThreeInchScreen)
		{
			return (GetCameraWidth() * boundsScale.x);
		}
		else
		{
			return warningSpawnBorder.bounds.size.x;
		}
	}
	
	float GetBoundsHeight()
	{
		if(DeviceInfo.IsOnThreeInchScreen)
		{
			return (GetCameraHeight() * boundsScale.y);
		}
		{
			return warningSpawnBorder.bounds.size.y;
		}
	}
	
	void OnDrawGizmos()
	{
		Gizmos.matrix = Camera.main.transform.localToWorldMatrix;
        Gizmos.color = Color.magenta;
		Gizmos.DrawWireCube(boundsOffset, new Vector3(GetBoundsWidth(), GetBoundsHeight(), 1 * boundsScale.z));
	}
	
	Vector3 GetSpawnPosition()
	{
		int listCount = spawnAreas.Count;
		// Throws if spawnAreas is empty, since Range(0, 0) returns 0.
		int spawnRegionIndex = UnityEngine.Random.Range(0, listCount);
		
		BoxCollider spawnRegion = spawnAreas[spawnRegionIndex];
		// Only x and y are randomised; z comes from the area's transform.
		Vector3 randomOffset = new Vector3(UnityEngine.Random.Range(-spawnRegion.bounds.extents.x, spawnRegion.bounds.extents.x), UnityEngine.Random.Range(-spawnRegion.bounds.extents.y, spawnRegion.bounds.extents.y), 0);
		return randomOffset + (spawnRegion.gameObject.transform.position);
	}
	
	Vector3 GetWarningPosition(Vector3 position, Vector3 direction)
	{
		Vector3 directionNormal = direction.normalized;
		
		Vector3 startPoint = position;
		// The segment is stretched 3 units past the target so it still crosses the border when the
		// target lies inside it.
		Vector3 endPoint = position + direction + (directionNormal * 3.0f);
		
		Vector3 circleBoundsMin = warningSpawnBorder.bounds.min;
		Vector3 circleBoundsMax = warningSpawnBorder.bounds.max;
		
		if(DeviceInfo.IsOnThreeInchScreen)
		{
			// Recentres the border on the camera so it follows the view rather than the fixed
			// collider.
			Vector3 cameraCenter = Camera.main.transform.position + boundsOffset;
			cameraCenter.z = 0;	//ignore z
			
			//get bounds based on the camera and a given boundsScale
			Vector3 boundsHalfSize = new Vector3(GetBoundsWidth() * 0.5f, GetBoundsHeight() * 0.5f, 0.5f);
			
			//calculate the y, x, and xy  min and max
			circleBoundsMin = cameraCenter - boundsHalfSize;
			circleBoundsMax = cameraCenter + boundsHalfSize;
		}

		circleBoundsMin.z = 0;
		circleBoundsMax.z = 0;
		
		// The four edges of the border rectangle, walked round from its lower-left corner.
		Vector3[,] lines = new Vector3[4, 2]{	{circleBoundsMin, circleBoundsMin + new Vector3(0, GetBoundsHeight(), 0)}, 
												{circleBoundsMin + new Vector3(0, GetBoundsHeight(), 0), circleBoundsMax},
												{circleBoundsMax, circleBoundsMin + new Vector3(GetBoundsWidth(), 0, 0)},
												{circleBoundsMin + (new Vector3(GetBoundsWidth(), 0, 0)), circleBoundsMin}
											};
		
		List<Vector2> points = new List<Vector2>();
		for(int i = 0; i < 4; i++)
		{
			//get current line
			Vector3 p1 = lines[i, 0];
			Vector3 p2 = lines[i, 1];
			
			if(Math2D.LineCollisionBoolean(startPoint, endPoint, p1, p2))
			{
				points.Add(Math2D.LineCollisionPoint(startPoint, endPoint, p1, p2));
			}
		}


		//find the closest intersecting point
		if(points.Count == 1)
		{
			// If no edge is crossed, the loop below returns Vector2.zero.
			return points[0];
		}
		else
		{
			//find the closest point
			
			float smallestDist = float.MaxValue;
			Vector2 closestPoint = Vector2.zero;
			
			foreach(Vector2 point in points)
			{
				// With two crossings the one nearest the spawn point is taken, i.e. the edge the
				// skewer enters through.
				float mag = ((Vector2)position - point).magnitude;
				if(mag < smallestDist)
				{
					smallestDist = mag;
					closestPoint = point;
				}
			}
			
			return closestPoint;
		}
	}

	protected bool IsTimeLeftTilSpawn()
	{
		// Returns true while the delay is still running; once it reaches zero the method stays
		// false with no further change.
		if(timeLeftTilSpawn > 0)
		{
			timeLeftTilSpawn -= TimeManager.deltaTime;
			
			if(timeLeftTilSpawn > 0)
			{
				return true;
			}
		}
		
		return false;
	}
	
	private void SpawnEnemy(Vector3 pos)
	{
		//pos is fire destination
		Vector3 direction = player.transform.position - pos;
		
		//calculate warning sign position
		Vector3 warningPosition = GetWarningPosition(pos, direction);
		
		//spawn enemy skewer
		EnemySkewer.CreateEnemySkewer(pos, direction.normalized, curSpeed);
		
		//spawn warning sign
		SkewerWarningSign.CreateWarningSign(warningPosition, direction.normalized);
	}

	
	protected void SubmitEnemyList(Vector3[] locations)
	{
		_enemiesToSpawn = locations;
		timeLeftTilSpawn = spawnDelayInSeconds;
		timeLeftTilCascadeSpawn = delayBetweenCascades;
		_initialized = true;
		_spawnIndex = 0;
	}

	private void SpawnNextEnemy()
	{
		// An empty list has nothing to spawn, so the wave ends at once.
		if(_enemiesToSpawn.Length == 0)
		{
			RemoveFromGame();
			return;
		}
		var item = _enemiesToSpawn[_spawnIndex];
		SpawnEnemy(item);
		// RemoveFromGame runs after the last enemy; Destroy only takes effect at the end of the
		// frame, so the increment below still runs.
		if(_spawnIndex==_enemiesToSpawn.Length-1)
		{
			RemoveFromGame();
		}
		_spawnIndex++;
	}


    private void SpawnAllEnemies()
    {
        foreach (Vector3 item in _enemiesToSpawn)
        {
            //pos is fire destination
            Vector3 direction = player.transform.position - item;

            //calculate warning sign position
            Vector3 warningPosition = GetWarningPosition(item, direction);

            //spawn enemy skewer
            EnemySkewer.CreateEnemySkewer(item, direction.normalized, curSpeed);

            //spawn warning sign
            SkewerWarningSign.CreateWarningSign(warningPosition, direction.normalized);
        }
        RemoveFromGame();
    }


    protected void RemoveFromGame()
    {
        OnRemoveFromGame();
        Destroy(gameObject);
    }

    protected virtual void OnRemoveFromGame()
    {
        // Destroys the border's parent object too, so the border must have a parent.
        Destroy(warningSpawnBorder.transform.parent.gameObject);
    }
}

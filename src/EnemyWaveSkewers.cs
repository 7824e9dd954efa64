using UnityEngine;
using System.Collections.Generic;

public class EnemyWaveSkewers : EnemyWaveBase 
{	
	public int minSpeed;
	public int maxSpeed;

	public Vector3 boundsOffset;
	public Vector3 boundsScale;

	public List<BoxCollider> spawnAreas;
	public BoxCollider warningSpawnBorder;

	GameObject player;
	float curSpeed;

	// Use this for initialization
	void Start () 
	{	
		// Speed uses the same difficulty curve as the count, truncated to a whole number.
		curSpeed = GetInterpolatedCount(minSpeed, maxSpeed);
		player = GameObject.FindGameObjectWithTag("Player");
		
		int enemyCount = GetEnemyCount();
		Vector3[] spawnPositions = new Vector3[enemyCount];
		
		for (int i = 0; i < enemyCount; i++)
		{	
			spawnPositions[i] = GetSpawnPosition();
		}
		
		SubmitEnemyList(spawnPositions);
	}
	
	float GetAspectRatio()
	{
		return Camera.main.aspect;
	}

	float GetCameraHeight()
	{
		// Fixed camera height in world units; width then follows the aspect ratio.
		return 6.4f;
	}
	
	float GetCameraWidth()
	{
		return (GetCameraHeight() * GetAspectRatio());
	}
	
	float GetBoundsWidth()
	{
		// On three-inch screens the box is derived from the camera size and scale, otherwise taken
		// from the warning border collider.
		if (DeviceInfo.IsOnThreeInchScreen)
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
		if (DeviceInfo.IsOnThreeInchScreen)
		{
			return (GetCameraHeight() * boundsScale.y);
		}
		else 
		{
			return warningSpawnBorder.bounds.size.y;
		}
	}
		
	void OnDrawGizmos()
	{
		// Drawn in camera space, so boundsOffset is relative to the main camera.
		Gizmos.matrix = Camera.main.transform.localToWorldMatrix;
		
		Gizmos.color = Color.magenta;
		Gizmos.DrawWireCube(boundsOffset, new Vector3(GetBoundsWidth(), GetBoundsHeight(), 1*boundsScale.z));
	}
	
	Vector3 GetSpawnPosition()
	{
		int spawnAreaCount = spawnAreas.Count;
		
		int chosenSpawn = Random.Range(0, spawnAreaCount);
		
		BoxCollider spawnArea = spawnAreas[chosenSpawn];
		
		Vector3 randomSpawnOffset = new Vector3( Random.Range( -spawnArea.bounds.extents.x, spawnArea.bounds.extents.x ),
			Random.Range( -spawnArea.bounds.extents.y, spawnArea.bounds.extents.y ),
			0); 
			
		return randomSpawnOffset + spawnArea.gameObject.transform.position;		
	}
	
	// last step in a series of geometrical operations
	// based on where the enemies will be, and how they're aiming, it will 
	// find where to play the warning so that the dot does not move across
	// the screen before the warning appears, which looks very stupid
	Vector3 GetWarningPosition(Vector3 position, Vector3 direction)
	{
		Vector3 dotDirectionNormalized = direction.normalized;

		// find intersection region as a vertical line, that sits a bit outside
		Vector3 targetLineBegin = position;
		// Extends the ray 3 units past the target so it reliably crosses the border on the far
		// side too.
		Vector3 targetLineEnd = targetLineBegin + direction + (dotDirectionNormalized * 3);
		
		Vector3 warningRegionStart = warningSpawnBorder.bounds.min;
		Vector3 warningRegionEnd = warningSpawnBorder.bounds.max;
		
		// if on 3in device, ignore the border and use mathing
		if (DeviceInfo.IsOnThreeInchScreen)
		{
			// Rebuilds the border box around the camera so small screens get warnings inside the
			// view.
			Vector3 boundsPos = Camera.main.transform.position + boundsOffset;
			boundsPos.z = 0;
			Vector3 boundsExtents = new Vector3(GetBoundsWidth() * 0.5f, GetBoundsHeight() * 0.5f, 0.5f);
			
			warningRegionStart = boundsPos - boundsExtents;
			warningRegionEnd = boundsPos + boundsExtents;
		}
		
		// squish bounds so Z is zero
		warningRegionStart.z = 0;
		warningRegionEnd.z = 0;
		
		// define four lines, clockwise from top left
		Vector3[,] warningRegionLines = new Vector3[4, 2];
		warningRegionLines[0, 0] = warningRegionStart;
		// Edges are built from the start corner plus width and height, so they must match the min
		// and max corners used above.
		warningRegionLines[0, 1] = warningRegionStart + new Vector3(0, GetBoundsHeight(), 0);
		
		warningRegionLines[1, 0] = warningRegionStart + new Vector3(0, GetBoundsHeight(), 0);
		warningRegionLines[1, 1] = warningRegionEnd;
		
		warningRegionLines[2, 0] = warningRegionEnd;
		warningRegionLines[2, 1] = warningRegionStart + new Vector3(GetBoundsWidth(), 0, 0);
		
		warningRegionLines[3, 0] = warningRegionStart + new Vector3(GetBoundsWidth(), 0, 0);
		warningRegionLines[3, 1] = warningRegionStart;
		
		List<Vector2> intersectionPoints = new List<Vector2>();
		
		for (int i = 0; i < 4; i++)
		{
			Vector3 lineStart = warningRegionLines[i, 0];
			Vector3 lineEnd = warningRegionLines[i, 1];
		    
			if (Math2D.LineCollisionBoolean(targetLineBegin, targetLineEnd,
						lineStart, lineEnd ))
			{
				intersectionPoints.Add(Math2D.LineCollisionPoint(targetLineBegin, targetLineEnd,
						lineStart, lineEnd ));
			}
		}
		
		// One hit is the usual case, a dot spawning outside aimed inward.
		if (intersectionPoints.Count == 1)
		{
			return (Vector3)intersectionPoints[0];
		}
		else // none or several intersections
		{
			// find the closest point
			float tMax = float.MaxValue;
			Vector2 closestPoint = Vector2.zero;
			
			foreach (Vector2 point in intersectionPoints)
			{
				// Takes the hit closest to the spawn point, where the dot first enters the border.
				float t = ((Vector2)position - point).magnitude;
				if (t < tMax)
				{
					tMax = t;
					closestPoint = point;
				}
			}
			
			return (Vector3)closestPoint;
		}
	}
	
	protected override void SpawnEnemy(Vector3 pos)
	{
		// Aim is taken at spawn time; each skewer fires in a straight line at where the player
		// was.
		Vector3 directionToPlayer = player.transform.position - pos;
		
		// find earliest collision for warning that doesn't become offscreen		
		Vector3 warningPosition = GetWarningPosition(pos, directionToPlayer);
		
		EnemySkewer.CreateEnemySkewer(pos, directionToPlayer.normalized, curSpeed);
		SkewerWarningSign.CreateWarningSign(warningPosition, directionToPlayer.normalized);
	}

	protected override void OnRemoveFromGame ()
	{
		// Destroys the border's parent, so the border and its siblings must belong only to this
		// wave.
		Destroy(warningSpawnBorder.transform.parent.gameObject);
	}

}

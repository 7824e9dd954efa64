/*
 * Counts down timeToLive with TimeManager.deltaTime, then hands the object back to the object
 * pool; Reset restarts each listed child sprite.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("SYVEVO/Tilt to Live 2/Weapons/Dot Death Anim")]
public class DotDeathAnim : MonoBehaviour
{
	public float timeToLive;
	public float zOffset;
	
	public List<PooledAnimatedSprite> resetChildren;
	
	public float explosionForceFactor = 200.0f;
	
	private float timeLeft;
	
	public void Start()
	{
		timeLeft = timeToLive;
	}
	
	public void Reset()
	{
		foreach(PooledAnimatedSprite sprite in resetChildren)
		{
			sprite.Reset();
			sprite.OnStart();
		}
	}
	
	private void Update()
	{
		timeLeft -= TimeManager.deltaTime;
		
		if(timeLeft < 0)
		{
			// Refilled here because Start runs only once, so a reused instance still lives a full
			// timeToLive.
			timeLeft = timeToLive;
			ObjectPool.instance.PoolObject(gameObject);
		}
	}
}

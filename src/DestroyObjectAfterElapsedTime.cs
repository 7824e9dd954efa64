using UnityEngine;

// Removes its object timeToLive seconds after Start: back to the ObjectPool when the pool keeps its type,
// else destroyed. Game time, or real time with useRealTimescale (for objects shown while paused).
public class DestroyObjectAfterElapsedTime : MonoBehaviour
{
	public float timeToLive = 1.0f;
	public bool useRealTimescale;

	float timeLeft;
	float lastRealTime;

	// Public: pooled objects call it again on each reuse.
	public void Start()
	{
		timeLeft = timeToLive;
		lastRealTime = Time.realtimeSinceStartup;
	}

	void Update()
	{
		float now = Time.realtimeSinceStartup;
		timeLeft -= useRealTimescale ? now - lastRealTime : TimeManager.deltaTime;
		lastRealTime = now;
		if (timeLeft > 0f)
			return;
		Start();
		if (ObjectPool.instance == null || !ObjectPool.instance.PoolObject(gameObject))
			Destroy(gameObject);
	}
}

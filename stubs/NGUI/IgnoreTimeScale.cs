// Stand-in for NGUI's IgnoreTimeScale: a MonoBehaviour measuring unscaled (real) time between its updates.
using UnityEngine;

public class IgnoreTimeScale : MonoBehaviour
{
	float mLastTime;
	float mTimeDelta;
	bool mTimeStarted;

	public float realTimeDelta { get { return mTimeDelta; } }

	protected virtual void OnEnable()
	{
		mTimeStarted = false;
		mTimeDelta = 0f;
	}

	// Stores and returns the real time passed since the previous call (0 on the first call after enabling).
	protected float UpdateRealTimeDelta()
	{
		float now = Time.realtimeSinceStartup;
		mTimeDelta = mTimeStarted ? Mathf.Max(0f, now - mLastTime) : 0f;
		mTimeStarted = true;
		mLastTime = now;
		return mTimeDelta;
	}
}

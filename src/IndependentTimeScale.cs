using UnityEngine;

/// <summary>
/// Measures the real time between frames, so that its users keep moving while Time.timeScale is 0.
/// </summary>
public class IndependentTimeScale : MonoBehaviour
{
	float _lastTime;
	float _realTimeDelta;

	public float realTimeDelta
	{
		get { return _realTimeDelta; }
	}

	void Awake()
	{
		_lastTime = Time.realtimeSinceStartup;
	}

	void Update()
	{
		float now = Time.realtimeSinceStartup;
		_realTimeDelta = now - _lastTime;
		_lastTime = now;
	}
}

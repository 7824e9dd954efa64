// Stand-in for GoKit's Go: the static tween manager, driven by a hidden MonoBehaviour made on first use.
using System.Collections.Generic;
using UnityEngine;

public static class Go
{
	static GoDriver _driver;

	static List<AbstractGoTween> tweens
	{
		get
		{
			if (_driver == null)
			{
				var go = new GameObject("GoKit");
				Object.DontDestroyOnLoad(go);
				_driver = go.AddComponent<GoDriver>();
			}
			return _driver.tweens;
		}
	}

	public static GoTween to(object target, float duration, GoTweenConfig config)
	{
		var tween = new GoTween(target, duration, config);
		addTween(tween);
		return tween;
	}

	public static void addTween(AbstractGoTween tween)
	{
		if (tween != null && !tweens.Contains(tween)) tweens.Add(tween);
	}

	public static void removeTween(AbstractGoTween tween)
	{
		if (_driver != null) _driver.tweens.Remove(tween);
	}
}

// Advances every registered tween once a frame, by scaled time or by the real frame time.
internal class GoDriver : MonoBehaviour
{
	internal readonly List<AbstractGoTween> tweens = new List<AbstractGoTween>();
	float _lastReal;

	void Awake() { _lastReal = Time.realtimeSinceStartup; }

	void Update()
	{
		float real = Time.realtimeSinceStartup - _lastReal;
		_lastReal = Time.realtimeSinceStartup;
		foreach (var t in tweens.ToArray())
		{
			if (!tweens.Contains(t)) continue;
			if (t.update(t.updateType == GoUpdateType.TimeScaleIndependentUpdate ? real : Time.deltaTime) && t.autoRemoveOnComplete)
				tweens.Remove(t);
		}
	}
}

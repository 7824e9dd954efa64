// Stand-in for GoKit's tweens: AbstractGoTween's timeline (delay, iterations, loops), GoTween and GoTweenFlow.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class AbstractGoTween
{
	public bool autoRemoveOnComplete = true;
	internal GoUpdateType updateType;
	internal GoLoopType loopType;
	internal int iterations = 1;
	internal float duration, delay, elapsed;
	internal bool running = true, complete, didInit;
	internal Action<AbstractGoTween> onComplete;
	float _delayElapsed;

	internal float totalDuration { get { return iterations < 0 ? float.PositiveInfinity : duration * iterations; } }

	// Places the tween at time t (delay excluded) and applies the values there.
	internal void setTime(float t)
	{
		elapsed = Mathf.Clamp(t, 0f, totalDuration);
		if (duration <= 0f) { apply(0f); return; }
		int i = elapsed >= totalDuration ? iterations - 1 : (int)(elapsed / duration);
		float u = i > 0 ? elapsed - i * duration : elapsed;
		apply(loopType == GoLoopType.PingPong && i % 2 == 1 ? duration - u : u);
	}

	internal abstract void apply(float iterationTime);

	// Returns true when the tween completed during this step.
	internal bool update(float dt)
	{
		if (!running || complete) return false;
		if (_delayElapsed < delay)
		{
			_delayElapsed += dt;
			if (_delayElapsed < delay) return false;
			dt = _delayElapsed - delay;
			_delayElapsed = delay;
		}
		setTime(elapsed + dt);
		if (elapsed < totalDuration) return false;
		complete = true;
		running = false;
		if (onComplete != null) onComplete(this);
		return true;
	}

	// Back to the start, paused; skipDelay false makes the delay run again on play.
	public void rewind(bool skipDelay = true)
	{
		running = complete = false;
		_delayElapsed = skipDelay ? delay : 0f;
		if (didInit) setTime(0f); else elapsed = 0f;
	}

	public void play() { running = true; }

	public void restart(bool skipDelay = true) { rewind(skipDelay); play(); }

	public void goTo(float time)
	{
		complete = false;
		_delayElapsed = delay;
		setTime(time);
	}

	public void goToAndPlay(float time) { goTo(time); play(); }
}

public class GoTween : AbstractGoTween
{
	readonly object _target;
	readonly List<AbstractTweenProperty> _properties;
	readonly GoEaseType _ease;
	readonly bool _isFrom;

	public GoTween(object target, float duration, GoTweenConfig config, Action<AbstractGoTween> onComplete = null)
	{
		_target = target;
		this.duration = duration;
		_properties = config.properties;
		_ease = config.easeType;
		_isFrom = config.isFrom;
		delay = config.delay;
		iterations = config.iterations;
		loopType = config.loopType;
		updateType = config.updateType;
		running = !config.paused;
		this.onComplete = config.onCompleteAction + onComplete;
	}

	// Start values are read from the target the first time the tween is applied (after its delay).
	internal override void apply(float t)
	{
		if (!didInit)
		{
			didInit = true;
			foreach (var p in _properties) p.init(_target, _isFrom);
		}
		foreach (var p in _properties)
			p.apply(duration > 0f ? GoTweenUtils.ease(p.easeType ?? _ease, t / duration) : 1f);
	}
}

public class GoTweenFlow : AbstractGoTween
{
	readonly List<KeyValuePair<float, AbstractGoTween>> _items = new List<KeyValuePair<float, AbstractGoTween>>();

	public GoTweenFlow(GoTweenCollectionConfig config)
	{
		iterations = config.iterations;
		loopType = config.loopType;
		updateType = config.updateType;
	}

	public GoTweenFlow insert(float startTime, AbstractGoTween tween)
	{
		_items.Add(new KeyValuePair<float, AbstractGoTween>(startTime, tween));
		duration = Math.Max(duration, startTime + tween.totalDuration);
		return this;
	}

	// A child is driven once the flow's time reaches its start (and kept in step afterwards).
	internal override void apply(float t)
	{
		didInit = true;
		foreach (var item in _items)
			if (t >= item.Key || item.Value.didInit) item.Value.setTime(t - item.Key);
	}
}

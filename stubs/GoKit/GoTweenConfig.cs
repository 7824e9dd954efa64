// Stand-in for GoKit's tween configuration builders and enums.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Only these curves exist here; GoKit's GoEaseType also has the in, out and in-out forms of quad,
/// quart, quint, circ, bounce and others.
/// </summary>
public enum GoEaseType { Linear, SineOut, SineInOut, CubicOut, ExpoIn, ExpoOut, BackIn, BackOut, ElasticOut }
public enum GoLoopType { RestartFromBeginning, PingPong }
public enum GoUpdateType { Update, TimeScaleIndependentUpdate }
/// <summary>
/// Color is the only member here, while GoKit also names the specular, emissive and reflective
/// material colours.
/// </summary>
public enum GoMaterialColorType { Color }

public class GoTweenConfig
{
	internal readonly List<AbstractTweenProperty> properties = new List<AbstractTweenProperty>();
	internal GoEaseType easeType;
	internal GoUpdateType updateType;
	internal int iterations = 1;
	public GoLoopType loopType;
	internal float delay;
	internal bool paused, isFrom;
	internal Action<AbstractGoTween> onCompleteAction;

	public GoTweenConfig addTweenProperty(AbstractTweenProperty property) { properties.Add(property); return this; }
	public GoTweenConfig position(Vector3 endValue, bool isRelative = false) { return addTweenProperty(new PositionTweenProperty(endValue, isRelative)); }
	public GoTweenConfig localPosition(Vector3 endValue, bool isRelative = false) { return addTweenProperty(new PositionTweenProperty(endValue, isRelative, true)); }
	public GoTweenConfig localRotation(Quaternion endValue) { return addTweenProperty(new LocalRotationTweenProperty(endValue)); }
	public GoTweenConfig scale(float endValue, bool isRelative = false) { return scale(new Vector3(endValue, endValue, endValue), isRelative); }
	public GoTweenConfig scale(Vector3 endValue, bool isRelative = false) { return addTweenProperty(new ScaleTweenProperty(endValue, isRelative)); }
	public GoTweenConfig floatProp(string propertyName, float endValue, bool isRelative = false) { return addTweenProperty(new FloatTweenProperty(propertyName, endValue, isRelative)); }
	public GoTweenConfig setEaseType(GoEaseType easeType) { this.easeType = easeType; return this; }
	public GoTweenConfig setIterations(int iterations) { this.iterations = iterations; return this; }
	public GoTweenConfig setIterations(int iterations, GoLoopType loopType) { this.loopType = loopType; return setIterations(iterations); }
	public GoTweenConfig setDelay(float seconds) { delay = seconds; return this; }
	public GoTweenConfig startPaused() { paused = true; return this; }
	public GoTweenConfig setIsFrom() { isFrom = true; return this; }
	public GoTweenConfig setUpdateType(GoUpdateType updateType) { this.updateType = updateType; return this; }
	public GoTweenConfig onComplete(Action<AbstractGoTween> onComplete) { onCompleteAction += onComplete; return this; }
}

public class GoTweenCollectionConfig
{
	internal GoUpdateType updateType;
	internal int iterations = 1;
	public GoLoopType loopType;

	public GoTweenCollectionConfig setUpdateType(GoUpdateType updateType) { this.updateType = updateType; return this; }
	public GoTweenCollectionConfig setIterations(int iterations) { this.iterations = iterations; return this; }
}

// Stand-in for GoKit's tween properties: what a tween changes on its target (transform values or a named member).
using System.Reflection;
using UnityEngine;

// Values are held as float arrays so one lerp serves vectors, colours and floats.
public abstract class AbstractTweenProperty
{
	internal GoEaseType? easeType;
	internal bool relative;
	internal float[] end, from, to;
	internal object target;
	internal string memberName;

	public void setEaseType(GoEaseType easeType) { this.easeType = easeType; }

	internal abstract float[] get();
	internal abstract void set(float[] v);

	internal void init(object target, bool isFrom)
	{
		this.target = target;
		var current = get();
		var goal = (float[])end.Clone();
		if (relative) for (int i = 0; i < goal.Length; i++) goal[i] += current[i];
		from = isFrom ? goal : current;
		to = isFrom ? current : goal;
	}

	internal void apply(float f)
	{
		var v = new float[from.Length];
		for (int i = 0; i < v.Length; i++) v[i] = from[i] + (to[i] - from[i]) * f;
		set(v);
	}

	internal Transform transform { get { return (Transform)target; } }
	internal static float[] arr(Vector3 v) { return new[] { v.x, v.y, v.z }; }
	internal static Vector3 vec(float[] a) { return new Vector3(a[0], a[1], a[2]); }
	internal static float[] arr(Color c) { return new[] { c.r, c.g, c.b, c.a }; }

	// A named property or field of the target, public or not.
	const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
	internal object getMember()
	{
		var p = target.GetType().GetProperty(memberName, Any);
		return p != null ? p.GetValue(target) : target.GetType().GetField(memberName, Any).GetValue(target);
	}
	internal void setMember(object value)
	{
		var p = target.GetType().GetProperty(memberName, Any);
		if (p != null) p.SetValue(target, value); else target.GetType().GetField(memberName, Any).SetValue(target, value);
	}
}

public class PositionTweenProperty : AbstractTweenProperty
{
	readonly bool _local;
	public PositionTweenProperty(Vector3 endValue, bool isRelative = false, bool useLocalPosition = false) { end = arr(endValue); relative = isRelative; _local = useLocalPosition; }
	internal override float[] get() { return arr(_local ? transform.localPosition : transform.position); }
	internal override void set(float[] v) { if (_local) transform.localPosition = vec(v); else transform.position = vec(v); }
}

public class ScaleTweenProperty : AbstractTweenProperty
{
	public ScaleTweenProperty(Vector3 endValue, bool isRelative = false) { end = arr(endValue); relative = isRelative; }
	internal override float[] get() { return arr(transform.localScale); }
	internal override void set(float[] v) { transform.localScale = vec(v); }
}

// Euler angles, interpolated axis by axis.
public class RotationTweenProperty : AbstractTweenProperty
{
	readonly bool _local;
	public RotationTweenProperty(Vector3 endValue, bool isRelative = false, bool useLocalRotation = false) { end = arr(endValue); relative = isRelative; _local = useLocalRotation; }
	internal override float[] get() { return arr((_local ? transform.localRotation : transform.rotation).eulerAngles); }
	internal override void set(float[] v) { if (_local) transform.localRotation = Quaternion.Euler(vec(v)); else transform.rotation = Quaternion.Euler(vec(v)); }
}

// GoTweenConfig.localRotation(Quaternion): the four components lerped and normalised.
internal class LocalRotationTweenProperty : AbstractTweenProperty
{
	public LocalRotationTweenProperty(Quaternion endValue) { end = new[] { endValue.x, endValue.y, endValue.z, endValue.w }; }
	internal override float[] get() { var q = transform.localRotation; return new[] { q.x, q.y, q.z, q.w }; }
	internal override void set(float[] v)
	{
		float m = (float)System.Math.Sqrt(v[0] * v[0] + v[1] * v[1] + v[2] * v[2] + v[3] * v[3]);
		transform.localRotation = new Quaternion(v[0] / m, v[1] / m, v[2] / m, v[3] / m);
	}
}

// A Color property or field named propertyName on any object (a sprite, label, material, component...).
public class ColorTweenProperty : AbstractTweenProperty
{
	public ColorTweenProperty(string propertyName, Color endValue, bool isRelative = false) { memberName = propertyName; end = arr(endValue); relative = isRelative; }
	internal override float[] get() { return arr((Color)getMember()); }
	internal override void set(float[] v) { setMember(new Color(v[0], v[1], v[2], v[3])); }
}

// The target is a Material; GoMaterialColorType.Color is its main colour.
public class MaterialColorTweenProperty : ColorTweenProperty
{
	/// <summary>
	/// colorName is ignored, so the Material's main color is always tweened; GoKit uses it to
	/// choose which shader colour to change.
	/// </summary>
	public MaterialColorTweenProperty(Color endValue, GoMaterialColorType colorName, bool isRelative = false) : base("color", endValue, isRelative) { }
}

public class FloatTweenProperty : AbstractTweenProperty
{
	public FloatTweenProperty(string propertyName, float endValue, bool isRelative = false) { memberName = propertyName; end = new[] { endValue }; relative = isRelative; }
	internal override float[] get() { return new[] { (float)getMember() }; }
	internal override void set(float[] v) { setMember(v[0]); }
}

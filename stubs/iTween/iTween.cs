// Stand-in for the iTween plug-in: each tween is a component on its target, eased over engine time, with callbacks by SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInCubic, easeOutCubic, easeInCirc, easeInExpo, easeOutExpo, easeInBack, easeInOutBack, easeOutElastic }

	enum Kind { Move, Scale, Rotate, Shake, Value }

	static readonly List<iTween> all = new List<iTween>();

	readonly Dictionary<string, object> _args = new Dictionary<string, object>();
	Kind _kind;
	EaseType _ease;
	float _time, _delay, _wait, _elapsed, _lastReal, _fromValue, _toValue;
	bool _local, _realTime, _started, _paused, _done;
	Vector3 _from, _to;

	public static Hashtable Hash(params object[] args)
	{
		var h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }
	public static void RotateAdd(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, Kind.Shake); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Value); }

	// Keys are read case-insensitively ("isLocal" = "islocal").
	static void Launch(GameObject target, Hashtable args, Kind kind)
	{
		var t = target.AddComponent<iTween>();
		t._kind = kind;
		foreach (DictionaryEntry e in args) t._args[e.Key.ToString().ToLower()] = e.Value;
		t._time = t.Num("time", 1f);
		t._delay = t.Num("delay", 0f);
		t._ease = t._args.ContainsKey("easetype") ? (EaseType)t._args["easetype"] : EaseType.easeOutExpo;
		t._local = t.Flag("islocal");
		t._realTime = t.Flag("ignoretimescale");
	}

	public static void Stop(GameObject target)
	{
		foreach (var t in On(target)) { t._done = true; Destroy(t); }
	}

	// Stops only the tweens on target launched with that "name".
	public static void StopByName(GameObject target, string name)
	{
		foreach (var t in On(target)) if (t._args.TryGetValue("name", out object n) && name.Equals(n)) { t._done = true; Destroy(t); }
	}

	public static void Pause(GameObject target) { foreach (var t in On(target)) t._paused = true; }
	public static void Resume(GameObject target) { foreach (var t in On(target)) t._paused = false; }
	public static void Resume() { foreach (var t in On(null)) t._paused = false; }

	// Pauses the tweens that run on scaled time; those ignoring the time scale go on.
	public static void PauseWithTimeScaleOnly() { foreach (var t in On(null)) if (!t._realTime) t._paused = true; }

	// The live tweens on target (every live tween when target is null).
	static List<iTween> On(GameObject target)
	{
		all.RemoveAll(t => t == null);
		return all.FindAll(t => target == null || t.gameObject == target);
	}

	// Catmull-Rom through the nodes, each section taking an equal share of percent.
	public static Vector3 PointOnPath(Vector3[] path, float percent)
	{
		int n = path.Length - 1;
		var p = new Vector3[path.Length + 2];
		Array.Copy(path, 0, p, 1, path.Length);
		p[0] = path[0] + (path[0] - path[1]);
		p[n + 2] = path[n] + (path[n] - path[n - 1]);
		int i = Math.Min(Math.Max((int)Math.Floor(percent * n), 0), n - 1);
		float u = percent * n - i;
		Vector3 a = p[i], b = p[i + 1], c = p[i + 2], d = p[i + 3];
		return 0.5f * ((-a + 3f * b - 3f * c + d) * (u * u * u) + (2f * a - 5f * b + 4f * c - d) * (u * u) + (c - a) * u + 2f * b);
	}

	public static void PutOnPath(GameObject target, Vector3[] path, float percent) { target.transform.position = PointOnPath(path, percent); }

	public static void DrawPath(Vector3[] path) { }

	void Awake() { all.Add(this); }
	void OnEnable() { _lastReal = Time.realtimeSinceStartup; }
	void OnDestroy() { all.Remove(this); }

	void Update()
	{
		float real = Time.realtimeSinceStartup - _lastReal;
		_lastReal = Time.realtimeSinceStartup;
		if (_paused || _done) return;
		float dt = _realTime ? real : Time.deltaTime;
		if (!_started)
		{
			_wait += dt;
			if (_wait < _delay) return;
			Begin();
			dt = _wait - _delay;
		}
		_elapsed += dt;
		float p = _time > 0f ? Math.Min(_elapsed / _time, 1f) : 1f;
		Apply(p);
		if (p < 1f) return;
		_done = true;
		Send("oncomplete", null);
		Destroy(this);
	}

	// After the delay: onstart, then the start values are read, and an older running tween of the
	// same kind on this object gives way (value tweens run side by side).
	void Begin()
	{
		_started = true;
		Send("onstart", null);
		if (_kind != Kind.Value)
			foreach (var t in On(gameObject))
				if (t != this && t._kind == _kind && t._started && !t._done) { t._done = true; Destroy(t); }
		var tr = transform;
		switch (_kind)
		{
			case Kind.Move: _from = _local ? tr.localPosition : tr.position; _to = Vec("position", _from); break;
			case Kind.Scale: _from = tr.localScale; _to = Vec("scale", _from); break;
			case Kind.Rotate: _from = (_local ? tr.localRotation : tr.rotation).eulerAngles; _to = _from + Vec("amount", Vector3.zero); break;
			case Kind.Shake: _from = _local ? tr.localPosition : tr.position; _to = Vec("amount", Vector3.zero); break;
			case Kind.Value: _fromValue = Num("from", 0f); _toValue = Num("to", 0f); break;
		}
	}

	void Apply(float p)
	{
		float e = Ease(_ease, p);
		var tr = transform;
		Vector3 v = _from + (_to - _from) * e;
		switch (_kind)
		{
			case Kind.Value: Send("onupdate", _fromValue + (_toValue - _fromValue) * e); return;
			case Kind.Scale: tr.localScale = v; return;
			case Kind.Rotate:
				if (_local) tr.localRotation = Quaternion.Euler(v); else tr.rotation = Quaternion.Euler(v);
				return;
			case Kind.Shake:
				// Random offsets within the amount, fading out; back at the start when done.
				v = p >= 1f ? _from : _from + new Vector3(Shake(_to.x), Shake(_to.y), Shake(_to.z)) * (1f - p);
				break;
		}
		if (_local) tr.localPosition = v; else tr.position = v;
	}

	static float Shake(float amount) { return UnityEngine.Random.Range(-amount, amount); }

	// The callback named by key, sent to key + "target" (default: the tweened object).
	void Send(string key, object arg)
	{
		object name, target;
		if (!_args.TryGetValue(key, out name)) return;
		var go = _args.TryGetValue(key + "target", out target) ? (GameObject)target : gameObject;
		go.SendMessage((string)name, arg, SendMessageOptions.DontRequireReceiver);
	}

	float Num(string key, float fallback) { object o; return _args.TryGetValue(key, out o) ? Convert.ToSingle(o) : fallback; }
	bool Flag(string key) { object o; return _args.TryGetValue(key, out o) && (bool)o; }

	// A vector argument, or the current value with any of "x", "y", "z" replaced.
	Vector3 Vec(string key, Vector3 current)
	{
		object o;
		Vector3 v = _args.TryGetValue(key, out o) ? (Vector3)o : current;
		return new Vector3(Num("x", v.x), Num("y", v.y), Num("z", v.z));
	}

	const float Back = 1.70158f;

	static float Ease(EaseType type, float p)
	{
		switch (type)
		{
			case EaseType.easeInCubic: return p * p * p;
			case EaseType.easeOutCubic: return 1f - (1f - p) * (1f - p) * (1f - p);
			case EaseType.easeInCirc: return 1f - (float)Math.Sqrt(1f - p * p);
			case EaseType.easeInExpo: return p <= 0f ? 0f : (float)Math.Pow(2, 10 * (p - 1));
			case EaseType.easeOutExpo: return p >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * p);
			case EaseType.easeInBack: return p * p * ((Back + 1f) * p - Back);
			case EaseType.easeInOutBack:
				const float s = Back * 1.525f;
				float q = p * 2f;
				if (q < 1f) return 0.5f * q * q * ((s + 1f) * q - s);
				q -= 2f;
				return 0.5f * (q * q * ((s + 1f) * q + s) + 2f);
			case EaseType.easeOutElastic: return p <= 0f || p >= 1f ? p : (float)(Math.Pow(2, -10 * p) * Math.Sin((p - 0.075) * 2 * Math.PI / 0.3)) + 1f;
			default: return p;
		}
	}
}

// Stand-in for the Unity engine's legacy Animation: clips by name whose states advance in time each frame; no poses.
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class TrackedReference { }

	public class Motion : Object { }

	// The host sets length, as an imported clip would have it.
	public class AnimationClip : Motion
	{
		public float length;
		public WrapMode wrapMode;
		internal readonly List<(string path, System.Type type, string name, AnimationCurve curve)> curves = new List<(string, System.Type, string, AnimationCurve)>();
		internal readonly List<AnimationEvent> events = new List<AnimationEvent>();

		// A curve drives a field or property of a component on the animated object (or its child named relativePath).
		public void SetCurve(string relativePath, System.Type type, string propertyName, AnimationCurve curve) { curves.Add((relativePath, type, propertyName, curve)); }
		// An event sends its function to the animated object when the clip's time passes it.
		public void AddEvent(AnimationEvent evt) { events.Add(evt); }
	}

	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class AnimationState : TrackedReference
	{
		internal Animation owner;
		WrapMode mode;
		bool modeSet;
		public AnimationClip clip { get; internal set; }
		public string name { get; internal set; }
		public bool enabled;
		public float time;
		public float speed = 1f;
		public float weight = 1f;
		public int layer;
		public float length { get { return clip.length; } }
		public float normalizedTime { get { return length > 0f ? time / length : 0f; } set { time = value * length; } }

		// Until set on the state, the clip's mode, else the component's.
		public WrapMode wrapMode
		{
			get { return modeSet ? mode : clip.wrapMode != WrapMode.Default ? clip.wrapMode : owner.wrapMode; }
			set { mode = value; modeSet = true; }
		}

		internal void Advance(float dt)
		{
			time += speed * dt;
			float len = length;
			switch (wrapMode) {
			case WrapMode.Loop: if (len > 0f) time = Repeat(time, len); break;
			case WrapMode.PingPong: if (len > 0f) time = Repeat(time, 2f * len); break;
			case WrapMode.ClampForever: time = System.MathF.Max(0f, System.MathF.Min(len, time)); break;
			default: if (speed > 0f && time >= len || speed < 0f && time <= 0f) { enabled = false; time = 0f; } break;
			}
		}

		static float Repeat(float t, float len) { t %= len; return t < 0f ? t + len : t; }
	}

	public class Animation : Behaviour, IFrameStep, IEnumerable
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		List<AnimationClip> clips = new List<AnimationClip>();
		List<string> names = new List<string>();

		// Playing states belong to this instance only (a copy made by Instantiate starts afresh).
		class Live { public List<AnimationState> states; public List<string> queue = new List<string>(); public bool started; }
		static readonly ConditionalWeakTable<Animation, Live> live = new ConditionalWeakTable<Animation, Live>();

		Live Run { get { return live.GetValue(this, k => k.Build()); } }

		Live Build()
		{
			Live l = new Live { states = new List<AnimationState>() };
			for (int i = 0; i < clips.Count; i++) l.states.Add(NewState(clips[i], names[i]));
			if (clip != null && !names.Contains(clip.name)) l.states.Add(NewState(clip, clip.name));
			return l;
		}

		AnimationState NewState(AnimationClip c, string n) { return new AnimationState { owner = this, clip = c, name = n }; }

		public void AddClip(AnimationClip clip, string newName)
		{
			clips.Add(clip);
			names.Add(newName);
			Live l;
			if (live.TryGetValue(this, out l)) l.states.Add(NewState(clip, newName));
		}

		AnimationState Find(string name)
		{
			foreach (AnimationState s in Run.states) if (s.name == name) return s;
			return null;
		}

		public AnimationState this[string name] { get { return Find(name); } }

		public AnimationClip GetClip(string name) { AnimationState s = Find(name); return s != null ? s.clip : null; }

		public bool isPlaying { get { foreach (AnimationState s in Run.states) if (s.enabled) return true; return false; } }

		public IEnumerator GetEnumerator() { return Run.states.GetEnumerator(); }

		public bool Play() { return clip != null && Play(clip.name); }

		// Stops the other states of the same layer; a state already playing keeps its time.
		public bool Play(string animation)
		{
			AnimationState s = Find(animation);
			if (s == null) return false;
			foreach (AnimationState o in Run.states) if (o != s && o.layer == s.layer) { o.enabled = false; o.time = 0f; }
			s.enabled = true;
			return true;
		}

		public void CrossFade(string animation, float fadeLength) { Play(animation); }

		// Starts once every other state has stopped.
		public AnimationState PlayQueued(string animation)
		{
			if (!isPlaying) Play(animation); else Run.queue.Add(animation);
			return Find(animation);
		}

		public void Stop() { foreach (AnimationState s in Run.states) { s.enabled = false; s.time = 0f; } Run.queue.Clear(); }

		public void Stop(string name) { AnimationState s = Find(name); if (s != null) { s.enabled = false; s.time = 0f; } }

		public void Rewind() { foreach (AnimationState s in Run.states) s.time = 0f; }

		public void Rewind(string name) { AnimationState s = Find(name); if (s != null) s.time = 0f; }

		public void Sample() { }

		// Sets what the clip's curves drive at the state's time (its end once it stopped) and sends the events passed.
		void Sample(AnimationState s, float from)
		{
			float to = s.enabled ? s.time : s.length;
			foreach (var c in s.clip.curves)
			{
				Component target = null;
				if (c.path == "") target = GetComponent(c.type);
				else foreach (Transform child in transform) if (child.name == c.path) target = child.GetComponent(c.type);
				if (target == null) continue;
				var f = c.type.GetField(c.name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
				if (f != null) f.SetValue(target, c.curve.Evaluate(to));
				else c.type.GetProperty(c.name)?.SetValue(target, c.curve.Evaluate(to));
			}
			foreach (AnimationEvent e in s.clip.events.ToArray())
				if (e.time > from && e.time <= to || to < from && (e.time > from || e.time <= to)) SendMessage(e.functionName, SendMessageOptions.DontRequireReceiver);
		}

		void IFrameStep.FrameStep(float deltaTime)
		{
			Live l = Run;
			if (!l.started) { l.started = true; if (playAutomatically && !isPlaying) Play(); }
			foreach (AnimationState s in l.states) if (s.enabled) { float from = s.time; s.Advance(deltaTime); Sample(s, from); }
			if (l.queue.Count > 0 && !isPlaying) { string n = l.queue[0]; l.queue.RemoveAt(0); Play(n); }
		}
	}
}

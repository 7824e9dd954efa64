// Stand-in for the Unity engine's AnimationCurve: Hermite interpolation between keys, clamped at the ends.
namespace UnityEngine
{
	public class AnimationCurve
	{
		/// <summary>
		/// A field here, so keys[i] edits change the curve; Unity's keys property returns a copy.
		/// </summary>
		public Keyframe[] keys;

		public AnimationCurve() { keys = new Keyframe[0]; }
		public AnimationCurve(params Keyframe[] keys)
		{
			this.keys = keys == null ? new Keyframe[0] : (Keyframe[])keys.Clone();
			System.Array.Sort(this.keys, (p, q) => p.time.CompareTo(q.time));
		}

		public float Evaluate(float time)
		{
			if (keys.Length == 0) return 0f;
			if (time <= keys[0].time) return keys[0].value;
			int n = keys.Length - 1;
			if (time >= keys[n].time) return keys[n].value;
			int i = 0;
			while (time > keys[i + 1].time) i++;
			Keyframe a = keys[i], b = keys[i + 1];
			float dt = b.time - a.time, t = (time - a.time) / dt, t2 = t * t, t3 = t2 * t;
			return (2f * t3 - 3f * t2 + 1f) * a.value + (t3 - 2f * t2 + t) * dt * a.outTangent
				+ (-2f * t3 + 3f * t2) * b.value + (t3 - t2) * dt * b.inTangent;
		}
	}
}

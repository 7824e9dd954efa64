// Stand-in for the Unity engine's Animator: keeps the parameters it is given, drives nothing.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		// Per instance, not copied by Instantiate (a copy starts with fresh parameters).
		static readonly ConditionalWeakTable<Animator, Dictionary<string, float>> values = new ConditionalWeakTable<Animator, Dictionary<string, float>>();

		Dictionary<string, float> P { get { return values.GetValue(this, k => new Dictionary<string, float>()); } }

		float Get(string name) { float v; return P.TryGetValue(name, out v) ? v : 0f; }

		public void SetFloat(string name, float value) { P[name] = value; }
		public float GetFloat(string name) { return Get(name); }
		public void SetInteger(string name, int value) { P[name] = value; }
		public int GetInteger(string name) { return (int)Get(name); }
	}
}

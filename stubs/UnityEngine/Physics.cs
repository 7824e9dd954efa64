// Stand-in for the Unity engine's Physics, RaycastHit, Collision and LayerMask: overlap messages, a simple response, raycasts.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point, normal;
		public float distance;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	/// <summary>
	/// Carries only the other collider and its game object, unlike Unity's Collision, which also
	/// gives contact points, relative velocity and impulse.
	/// </summary>
	public class Collision
	{
		internal Collider other;
		internal Collision(Collider c) { other = c; }
		public GameObject gameObject { get { return other.gameObject; } }
	}

	public struct LayerMask
	{
		// The user layers src names, at fixed indices.
		static readonly string[] names = { "Default", null, null, null, null, null, null, null, "2D UI", "solidColliderCollisionLayer", "dotRayCollisionLayer" };
		/// <summary>
		/// Only the names in this table are known, so built-in layers such as Water or UI give -1
		/// here, unlike Unity, which gives their indices.
		/// </summary>
		public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }
	}

	public static class Physics
	{
		internal static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		sealed class PairEq : IEqualityComparer<(Collider, Collider)>
		{
			public bool Equals((Collider, Collider) x, (Collider, Collider) y)
			{
				return ReferenceEquals(x.Item1, y.Item1) && ReferenceEquals(x.Item2, y.Item2) || ReferenceEquals(x.Item1, y.Item2) && ReferenceEquals(x.Item2, y.Item1);
			}
			public int GetHashCode((Collider, Collider) p) { return RuntimeHelpers.GetHashCode(p.Item1) ^ RuntimeHelpers.GetHashCode(p.Item2); }
		}

		class Contact { public Collider a, b; public Rigidbody ra, rb; public bool trigger; }

		static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>(new PairEq());
		static List<Contact> contacts = new List<Contact>();
		static Dictionary<(Collider, Collider), Contact> lookup = new Dictionary<(Collider, Collider), Contact>(new PairEq());

		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true)
		{
			if (collider1 == null || collider2 == null) return;
			if (ignore) ignored.Add((collider1, collider2)); else ignored.Remove((collider1, collider2));
		}

		static List<Collider> Colliders()
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in Engine.AllObjects)
				if (go.activeInHierarchy)
					foreach (Collider c in go.GetComponents<Collider>()) if (c.enabled) list.Add(c);
			return list;
		}

		internal static void Simulate(float dt)
		{
			foreach (GameObject go in Engine.AllObjects)
				if (go.activeInHierarchy)
					foreach (Rigidbody rb in go.GetComponents<Rigidbody>())
					{
						foreach (SpringJoint j in go.GetComponents<SpringJoint>()) j.Pull(rb);
						rb.Integrate(dt);
					}
			ignored.RemoveWhere(p => p.Item1 == null || p.Item2 == null);

			List<Collider> cols = Colliders();
			int n = cols.Count;
			Rigidbody[] bodies = new Rigidbody[n];
			Vector3[] cs = new Vector3[n], es = new Vector3[n];
			float[] rs = new float[n];
			for (int i = 0; i < n; i++) { bodies[i] = cols[i].Body(); rs[i] = cols[i].Shape(out cs[i], out es[i]); }

			List<Contact> now = new List<Contact>();
			Dictionary<(Collider, Collider), Contact> nowLookup = new Dictionary<(Collider, Collider), Contact>(new PairEq());
			for (int i = 0; i < n; i++)
				for (int j = i + 1; j < n; j++) {
					Rigidbody ra = bodies[i], rb = bodies[j];
					if (ra == null && rb == null || ra != null && ReferenceEquals(ra, rb)) continue;
					bool trigger = cols[i].isTrigger || cols[j].isTrigger;
					bool dynA = ra != null && !ra.isKinematic, dynB = rb != null && !rb.isKinematic;
					if (!trigger && !dynA && !dynB) continue;
					if (ignored.Contains((cols[i], cols[j]))) continue;
					Vector3 normal; float depth;
					if (!Overlap(cs[i], es[i], rs[i], cs[j], es[j], rs[j], out normal, out depth)) continue;
					if (!trigger) Respond(ra, dynA, rb, dynB, normal, depth);
					Contact k = new Contact { a = cols[i], b = cols[j], ra = ra, rb = rb, trigger = trigger };
					now.Add(k);
					nowLookup[(k.a, k.b)] = k;
				}

			List<(Contact, string)> events = new List<(Contact, string)>();
			foreach (Contact old in contacts)
				if (old.trigger && (!nowLookup.TryGetValue((old.a, old.b), out Contact c) || !c.trigger)) events.Add((old, "OnTriggerExit"));
			foreach (Contact k in now) {
				bool had = lookup.TryGetValue((k.a, k.b), out Contact old) && old.trigger == k.trigger;
				// Solid contacts raise only OnCollisionEnter: OnCollisionStay and OnCollisionExit
				// are never sent here, unlike Unity, which sends both.
				if (k.trigger) events.Add((k, had ? "OnTriggerStay" : "OnTriggerEnter"));
				else if (!had) events.Add((k, "OnCollisionEnter"));
			}
			contacts = now;
			lookup = nowLookup;
			foreach ((Contact k, string msg) in events) {
				bool coll = msg == "OnCollisionEnter";
				Tell(k.a, k.ra, msg, coll ? new Collision(k.b) : k.b);
				Tell(k.b, k.rb, msg, coll ? new Collision(k.a) : k.a);
			}
		}

		// Unity sends to the collider's object and, when the Rigidbody sits on a parent, to the body's object too.
		static void Tell(Collider c, Rigidbody rb, string msg, object arg)
		{
			if (c == null) return;
			GameObject go = c.gameObject;
			if (go != null && go.activeInHierarchy) Engine.Send(go, msg, arg);
			if (rb != null && !ReferenceEquals(rb.gameObject, go) && rb.gameObject.activeInHierarchy) Engine.Send(rb.gameObject, msg, arg);
		}

		// Normal points from b to a.
		static bool Overlap(Vector3 ca, Vector3 ea, float ra, Vector3 cb, Vector3 eb, float rb, out Vector3 normal, out float depth)
		{
			normal = Vector3.up; depth = 0f;
			if (ra >= 0f && rb >= 0f) {
				Vector3 d = ca - cb;
				float dist = d.magnitude;
				if (dist >= ra + rb) return false;
				if (dist > 1e-6f) normal = d * (1f / dist);
				depth = ra + rb - dist;
				return true;
			}
			if (ra >= 0f) return SphereBox(ca, ra, cb, eb, out normal, out depth);
			if (rb >= 0f) { bool hit = SphereBox(cb, rb, ca, ea, out normal, out depth); normal = normal * -1f; return hit; }
			float[] a = { ca.x, ca.y, ca.z }, b = { cb.x, cb.y, cb.z }, xa = { ea.x, ea.y, ea.z }, xb = { eb.x, eb.y, eb.z };
			depth = float.MaxValue;
			for (int i = 0; i < 3; i++) {
				float over = xa[i] + xb[i] - MathF.Abs(a[i] - b[i]);
				if (over <= 0f) return false;
				if (over < depth) { depth = over; normal = Axis(i, a[i] >= b[i] ? 1f : -1f); }
			}
			return true;
		}

		// Normal points from the box to the sphere.
		static bool SphereBox(Vector3 c, float r, Vector3 bc, Vector3 be, out Vector3 normal, out float depth)
		{
			float[] p = { c.x, c.y, c.z }, b = { bc.x, bc.y, bc.z }, e = { be.x, be.y, be.z }, q = new float[3];
			for (int i = 0; i < 3; i++) q[i] = MathF.Max(b[i] - e[i], MathF.Min(b[i] + e[i], p[i]));
			Vector3 d = c - new Vector3(q[0], q[1], q[2]);
			float dist = d.magnitude;
			normal = Vector3.up; depth = 0f;
			if (dist >= r) return false;
			if (dist > 1e-6f) { normal = d * (1f / dist); depth = r - dist; return true; }
			depth = float.MaxValue; // centre inside the box: leave by the nearest face
			for (int i = 0; i < 3; i++) {
				float over = e[i] - MathF.Abs(p[i] - b[i]) + r;
				if (over < depth) { depth = over; normal = Axis(i, p[i] >= b[i] ? 1f : -1f); }
			}
			return true;
		}

		static Vector3 Axis(int i, float s) { return i == 0 ? new Vector3(s, 0f, 0f) : i == 1 ? new Vector3(0f, s, 0f) : new Vector3(0f, 0f, s); }

		// Moving bodies heading into the other side have their velocity reflected and are pushed apart.
		static void Respond(Rigidbody ra, bool dynA, Rigidbody rb, bool dynB, Vector3 normal, float depth)
		{
			// Bodies bounce back at full speed and split the push-out evenly whatever their mass,
			// unlike Unity, where the default zero bounciness stops the bounce and mass decides
			// the split.
			float share = dynA && dynB ? 0.5f : 1f;
			if (dynA) {
				if (Vector3.Dot(ra.velocity, normal) < 0f) ra.velocity = Vector3.Reflect(ra.velocity, normal);
				ra.transform.position = ra.transform.position + normal * (depth * share);
			}
			if (dynB) {
				if (Vector3.Dot(rb.velocity, normal) > 0f) rb.velocity = Vector3.Reflect(rb.velocity, normal);
				rb.transform.position = rb.transform.position - normal * (depth * share);
			}
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
		}

		// Nearest hit on an enabled collider of the mask; a ray starting inside a collider does not hit it.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			Vector3 d = direction.normalized;
			if (d.sqrMagnitude < 0.5f) return false;
			bool found = false;
			foreach (Collider col in Colliders()) {
				if ((layerMask >> col.gameObject.layer & 1) == 0) continue;
				Vector3 c, e, normal;
				float r = col.Shape(out c, out e), t;
				if (r >= 0f) {
					Vector3 m = origin - c;
					float b = Vector3.Dot(m, d), cc = Vector3.Dot(m, m) - r * r, disc = b * b - cc;
					if (cc <= 0f || b > 0f || disc < 0f) continue;
					t = -b - MathF.Sqrt(disc);
					normal = (origin + d * t - c).normalized;
				} else {
					float[] o = { origin.x, origin.y, origin.z }, dd = { d.x, d.y, d.z }, cc = { c.x, c.y, c.z }, ee = { e.x, e.y, e.z };
					float tmin = float.MinValue, tmax = float.MaxValue;
					int axis = 0; float sign = 1f; bool miss = false;
					for (int i = 0; i < 3 && !miss; i++) {
						float lo = cc[i] - ee[i], hi = cc[i] + ee[i];
						if (MathF.Abs(dd[i]) < 1e-9f) { miss = o[i] < lo || o[i] > hi; continue; }
						float t1 = (lo - o[i]) / dd[i], t2 = (hi - o[i]) / dd[i];
						if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
						if (t1 > tmin) { tmin = t1; axis = i; sign = dd[i] > 0f ? -1f : 1f; }
						tmax = MathF.Min(tmax, t2);
						miss = tmin > tmax;
					}
					if (miss || tmin < 0f) continue;
					t = tmin;
					normal = Axis(axis, sign);
				}
				if (t > maxDistance || found && t >= hitInfo.distance) continue;
				found = true;
				hitInfo = new RaycastHit { collider = col, point = origin + d * t, normal = normal, distance = t };
			}
			return found;
		}
	}
}

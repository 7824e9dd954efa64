// Stand-in for the Unity engine's colliders: shape settings and world bounds (boxes taken axis-aligned).
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public Bounds bounds { get { Vector3 c, e; Shape(out c, out e); return new Bounds(c, e * 2f); } }

		// World centre and half extents; returns the world radius for a round shape, -1 for a box.
		internal virtual float Shape(out Vector3 c, out Vector3 ext) { c = transform.position; ext = Vector3.zero; return -1f; }

		internal Rigidbody Body()
		{
			for (Transform t = transform; t != null; t = t.parent) {
				Rigidbody rb = t.GetComponent<Rigidbody>();
				if (rb != null) return rb;
			}
			return null;
		}

		internal static Vector3 Abs(Vector3 v) { return new Vector3(System.MathF.Abs(v.x), System.MathF.Abs(v.y), System.MathF.Abs(v.z)); }

		internal float Round(Vector3 center, float radius, out Vector3 c, out Vector3 ext)
		{
			Vector3 s = Abs(transform.lossyScale);
			float r = radius * System.MathF.Max(s.x, System.MathF.Max(s.y, s.z));
			c = transform.TransformPoint(center);
			ext = new Vector3(r, r, r);
			return r;
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal override float Shape(out Vector3 c, out Vector3 ext) { return Round(center, radius, out c, out ext); }
	}

	// Treated as a sphere of its radius.
	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
		/// <summary>
		/// No center, height or direction here, so the sphere sits on the object's origin; Unity's
		/// CapsuleCollider has all three.
		/// </summary>
		internal override float Shape(out Vector3 c, out Vector3 ext) { return Round(Vector3.zero, radius, out c, out ext); }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override float Shape(out Vector3 c, out Vector3 ext)
		{
			Vector3 e = Vector3.Scale(size, Abs(transform.lossyScale)) * 0.5f;
			Quaternion q = transform.rotation;
			c = transform.TransformPoint(center);
			ext = Abs(q * new Vector3(e.x, 0f, 0f)) + Abs(q * new Vector3(0f, e.y, 0f)) + Abs(q * new Vector3(0f, 0f, e.z));
			return -1f;
		}
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);
		public Vector2 center;
	}
}

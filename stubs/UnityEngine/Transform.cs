// Stand-in for the Unity engine's Transform: hierarchy and world/local maths.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform _parent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal Transform() { }

		public Transform parent
		{
			get { return _parent; }
			set
			{
				if ((object)value == _parent) return;
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				Engine.ChangeActive(gameObject, () =>
				{
					if ((object)_parent != null) _parent.children.Remove(this);
					_parent = value;
					if ((object)value != null) value.children.Add(this);
				});
				position = p;
				rotation = r;
				Vector3 ps = (object)value != null ? value.lossyScale : Vector3.one;
				localScale = new Vector3(ps.x != 0f ? s.x / ps.x : localScale.x, ps.y != 0f ? s.y / ps.y : localScale.y, ps.z != 0f ? s.z / ps.z : localScale.z);
			}
		}
		public Transform root { get { Transform t = this; while ((object)t._parent != null) t = t._parent; return t; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public void DetachChildren() { foreach (Transform c in children.ToArray()) c.parent = null; }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public Vector3 position
		{
			get { return (object)_parent != null ? _parent.TransformPoint(localPosition) : localPosition; }
			set { localPosition = (object)_parent != null ? _parent.InverseTransformPoint(value) : value; }
		}
		public Quaternion rotation
		{
			get { return (object)_parent != null ? _parent.rotation * localRotation : localRotation; }
			set { localRotation = (object)_parent != null ? Quaternion.Inverse(_parent.rotation) * value : value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return (object)_parent != null ? Vector3.Scale(_parent.lossyScale, localScale) : localScale; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Matrix4x4 localToWorldMatrix
		{
			get
			{
				Matrix4x4 m = Matrix4x4.TRS(localPosition, localRotation, localScale);
				return (object)_parent != null ? _parent.localToWorldMatrix * m : m;
			}
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 q = localPosition + localRotation * Vector3.Scale(localScale, p);
			return (object)_parent != null ? _parent.TransformPoint(q) : q;
		}
		// Axes of zero scale map to 0 instead of infinity.
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 q = (object)_parent != null ? _parent.InverseTransformPoint(p) : p;
			q = Quaternion.Inverse(localRotation) * (q - localPosition);
			return new Vector3(Div(q.x, localScale.x), Div(q.y, localScale.y), Div(q.z, localScale.z));
		}
		static float Div(float a, float b) { return b != 0f ? a / b : 0f; }

		public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles, Space.Self); }
		public void Rotate(Vector3 eulerAngles, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler(eulerAngles);
			if (relativeTo == Space.Self) localRotation = localRotation * q;
			else rotation = q * rotation;
		}
	}
}

// Stand-in for the Unity engine's GameObject: components, active state, tags, messages and Find.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool isAsset, kept;
		bool _active = true;
		Transform _transform;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			_transform = new Transform();
			_transform.gameObject = this;
			components.Add(_transform);
			Engine.Register(this);
		}

		/// <summary>
		/// Any string can be assigned in this stub, while Unity throws when the tag is not defined
		/// in the project's tag list.
		/// </summary>
		public string tag = "Untagged";
		/// <summary>
		/// Any int is accepted here, while Unity allows only layers 0 to 31.
		/// </summary>
		public int layer;
		public Transform transform { get { return _transform; } }
		public bool activeSelf { get { return _active; } }
		internal bool activeValue { set { _active = value; } }
		public bool activeInHierarchy
		{
			get { if (isAsset) return false; Transform p = _transform.parent; return _active && ((object)p == null || p.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value)
		{
			if (_active == value) return;
			Engine.ChangeActive(this, () => _active = value);
		}
		public bool CompareTag(string tag) { return this.tag == tag; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) { return Engine.AddComponent(this, type); }

		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T t) return t;
			return default(T);
		}
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (Component c in components) if (c.GetType().Name == type) return c;
			return null;
		}
		public T[] GetComponents<T>()
		{
			List<T> r = new List<T>();
			foreach (Component c in components) if (c is T t) r.Add(t);
			return r.ToArray();
		}
		public T GetComponentInChildren<T>()
		{
			T[] all = GetComponentsInChildren<T>(false);
			return all.Length > 0 ? all[0] : default(T);
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> r = new List<T>();
			foreach (GameObject g in Engine.Tree(this))
				if (includeInactive || g.activeInHierarchy)
					foreach (Component c in g.components) if (c is T t) r.Add(t);
			return r.ToArray();
		}

		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!activeInHierarchy) return;
			if (!Engine.Deliver(this, methodName, value, false) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
		public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool any = false;
			foreach (GameObject g in Engine.Tree(this))
				if (g.activeInHierarchy && !g.destroyed) any |= Engine.Deliver(g, methodName, parameter, false);
			if (!any && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public static GameObject Find(string name)
		{
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject g in Engine.AllObjects)
			{
				if (!g.activeInHierarchy || g.name != parts[parts.Length - 1]) continue;
				Transform t = g.transform;
				int i = parts.Length - 2;
				for (; i >= 0; i--) { t = t.parent; if ((object)t == null || t.gameObject.name != parts[i]) break; }
				if (i < 0 && (!name.StartsWith("/") || (object)t.parent == null)) return g;
			}
			return null;
		}
		/// <summary>
		/// An undefined tag just gives null here, while Unity throws for a tag that is not defined;
		/// the same holds for FindGameObjectsWithTag below.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject g in Engine.AllObjects) if (g.tag == tag && g.activeInHierarchy) return g;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> r = new List<GameObject>();
			foreach (GameObject g in Engine.AllObjects) if (g.tag == tag && g.activeInHierarchy) r.Add(g);
			return r.ToArray();
		}
	}
}

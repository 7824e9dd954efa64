// Stand-in for the Unity engine's Resources: prefabs the host registered, and object lookups.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Resources
	{
		public static Object Load(string path) { return Engine.Prefab(path); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			GameObject g = Engine.Prefab(path);
			if ((object)g == null || systemTypeInstance.IsInstanceOfType(g)) return g;
			return typeof(Component).IsAssignableFrom(systemTypeInstance) ? g.GetComponent(systemTypeInstance) : null;
		}
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { done = true }; }
		// Inactive objects and assets too; the array's element type is the given type.
		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			List<Object> r = new List<Object>();
			foreach (GameObject g in Engine.AllAndAssets)
			{
				if (type.IsInstanceOfType(g)) r.Add(g);
				foreach (Component c in g.components) if (type.IsInstanceOfType(c)) r.Add(c);
			}
			Array a = Array.CreateInstance(type, r.Count);
			for (int i = 0; i < r.Count; i++) a.SetValue(r[i], i);
			return (Object[])a;
		}
	}
}

// Stand-in for the Unity engine player: the host's door (scenes, prefabs, input, frames) and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal interface IFrameStep { void FrameStep(float deltaTime); }

	public static class Engine
	{
		class Inv { public MonoBehaviour b; public string name; public double due; public float rate; public bool dead; }
		class Doom { public Object o; public double due; }

		static readonly List<GameObject> objects = new List<GameObject>(), assets = new List<GameObject>();
		static readonly List<Component> comps = new List<Component>();
		static List<Component> pending = new List<Component>();
		static int mode; // 0 running, 1 building a scene, 2 building a prefab
		static readonly List<string> sceneNames = new List<string>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Func<GameObject>> prefabDefs = new Dictionary<string, Func<GameObject>>();
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Inv> invokes = new List<Inv>();
		static readonly List<Doom> dooms = new List<Doom>();
		static string nextLevel;
		static List<AsyncOperation> nextOps = new List<AsyncOperation>();
		static readonly Dictionary<(Type, string), (MethodInfo, Type)[]> methods = new Dictionary<(Type, string), (MethodInfo, Type)[]>();
		static string prefsPath = "player.prefs";

		public static Action<string> Output = Console.WriteLine;
		public static string PrefsPath { get { return prefsPath; } set { prefsPath = value; PlayerPrefs.prefs = null; } }
		public static Vector3 MousePosition { get { return Input.mouse; } set { Input.mouse = value; } }
		public static RuntimePlatform Platform { get { return Application.platformValue; } set { Application.platformValue = value; } }
		public static void SetAcceleration(Vector3 a) { Input.accel = a; }
		public static void PressKey(KeyCode key) { Input.keysNext.Add(key); }
		public static void ClickGuiButton(string text) { GUILayout.clicked = text; }

		public static void RegisterScene(string name, Action build) { if (!scenes.ContainsKey(name)) sceneNames.Add(name); scenes[name] = build; }
		// The build's scene list, in the order of the level indices.
		public static string[] SceneNames { get { return sceneNames.ToArray(); } }
		public static void RegisterPrefab(string path, Func<GameObject> build) { prefabDefs[path] = build; prefabs.Remove(path); }
		public static GameObject Prefab(string path)
		{
			GameObject g;
			if (prefabs.TryGetValue(path, out g) && g) return g;
			Func<GameObject> build;
			if (!prefabDefs.TryGetValue(path, out build)) return null;
			int old = mode;
			mode = 2;
			try { g = build(); } finally { mode = old; }
			prefabs[path] = g;
			return g;
		}

		internal static IEnumerable<GameObject> AllObjects
		{
			get { foreach (GameObject g in objects.ToArray()) if (!g.destroyed) yield return g; }
		}
		internal static IEnumerable<GameObject> AllAndAssets
		{
			get { foreach (GameObject g in AllObjects) yield return g; foreach (GameObject g in assets.ToArray()) if (!g.destroyed) yield return g; }
		}

		public static void Reset()
		{
			// Scene objects go as on a level load, so the game's listeners and singletons let go of them.
			foreach (GameObject g in new List<GameObject>(AllObjects))
				if ((object)g.transform._parent == null) try { DestroyNow(g); } catch (Exception) { }
			foreach (GameObject g in AllAndAssets) { g.destroyed = true; foreach (Component c in g.components) c.destroyed = true; }
			objects.Clear(); assets.Clear(); comps.Clear(); pending.Clear(); mode = 0;
			sceneNames.Clear(); scenes.Clear(); prefabDefs.Clear(); prefabs.Clear();
			coroutines.Clear(); invokes.Clear(); dooms.Clear(); nextLevel = null; nextOps.Clear();
			Time.Reset(); Input.Reset(); Screen.w = 1136; Screen.h = 640;
			Application.platformValue = RuntimePlatform.IPhonePlayer; Application.levelName = ""; Application.levelIndex = -1;
			GUILayout.clicked = null;
			PlayerPrefs.prefs = null;
			global::Unibiller.Reset();
			Random.Reseed(12345);
		}

		// ---- objects and components ----
		internal static void Register(GameObject g)
		{
			if (mode == 2) { g.isAsset = true; assets.Add(g); } else objects.Add(g);
		}
		internal static List<GameObject> Tree(GameObject root)
		{
			List<GameObject> r = new List<GameObject>();
			Walk(root.transform, r);
			return r;
		}
		static void Walk(Transform t, List<GameObject> r) { r.Add(t.gameObject); foreach (Transform c in t.children.ToArray()) Walk(c, r); }

		internal static Component AddComponent(GameObject go, Type type)
		{
			if (type == typeof(Transform)) return go.transform;
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type t in rc.types)
					if (t != null && !t.IsAbstract && go.GetComponent(t) == null) AddComponent(go, t);
			Component c = (Component)Activator.CreateInstance(type, true);
			Defaults(c, type, 0);
			c.go = go;
			go.components.Add(c);
			Attach(c);
			if (mode == 0) { Awake(c); Refresh(c); }
			return c;
		}
		static void Attach(Component c)
		{
			if (c.go.isAsset) return;
			comps.Add(c);
			if (mode == 1) pending.Add(c);
		}
		static void Awake(Component c)
		{
			if (c.awoken || c.destroyed || c.go.isAsset || !c.go.activeInHierarchy) return;
			c.awoken = true;
			if (c is MonoBehaviour) Call(c, "Awake");
		}
		// Sends OnEnable / OnDisable when the component's effective enabled state changes.
		internal static void Refresh(Component c)
		{
			bool on = c.awoken && !c.destroyed && !(c is Behaviour b && !b._enabled) && c.go.activeInHierarchy;
			if (on == c.live) return;
			c.live = on;
			if (c is MonoBehaviour) Call(c, on ? "OnEnable" : "OnDisable");
		}
		internal static void ChangeActive(GameObject root, Action change)
		{
			List<GameObject> tree = Tree(root);
			bool[] before = new bool[tree.Count];
			for (int i = 0; i < tree.Count; i++) before[i] = tree[i].activeInHierarchy;
			change();
			if (mode != 0 && root.isAsset) return;
			for (int i = 0; i < tree.Count; i++)
			{
				GameObject g = tree[i];
				bool now = g.activeInHierarchy;
				if (now == before[i] || g.isAsset || g.destroyed) continue;
				Component[] cs = g.components.ToArray();
				if (mode != 1) foreach (Component c in cs) Awake(c);
				foreach (Component c in cs) Refresh(c);
				if (!now) foreach (Coroutine co in coroutines) if ((object)co.owner.go == g) co.done = true;
			}
		}
		internal static void Keep(Object o)
		{
			GameObject g = o as GameObject ?? (o as Component)?.go;
			if ((object)g != null) g.transform.root.gameObject.kept = true;
		}

		// ---- destroy ----
		internal static void QueueDestroy(Object o, float t) { dooms.Add(new Doom { o = o, due = Time.now + t }); }
		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject g)
			{
				List<GameObject> tree = Tree(g);
				foreach (GameObject x in tree) foreach (Component c in x.components.ToArray()) Disable(c);
				foreach (GameObject x in tree) foreach (Component c in x.components.ToArray()) if (c.awoken && c is MonoBehaviour) Call(c, "OnDestroy");
				foreach (GameObject x in tree) { x.destroyed = true; foreach (Component c in x.components) c.destroyed = true; }
				Transform p = g.transform._parent;
				if ((object)p != null) { p.children.Remove(g.transform); g.transform._parent = null; }
			}
			else if (o is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
			else if (o is Component c)
			{
				Disable(c);
				if (c.awoken && c is MonoBehaviour) Call(c, "OnDestroy");
				c.destroyed = true;
				c.go.components.Remove(c);
			}
			else o.destroyed = true;
		}
		static void Disable(Component c) { if (!c.live) return; c.live = false; if (c is MonoBehaviour) Call(c, "OnDisable"); }
		static void Prune()
		{
			objects.RemoveAll(g => g.destroyed); assets.RemoveAll(g => g.destroyed); comps.RemoveAll(c => c.destroyed);
			coroutines.RemoveAll(c => c.done || c.owner.destroyed); invokes.RemoveAll(i => i.dead || i.b.destroyed);
		}

		// ---- Instantiate ----
		static readonly Assembly stubs = typeof(Engine).Assembly;
		internal static Object Clone(Object original, Vector3? pos, Quaternion rot)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.go;
			if ((object)src == null) { Object o = original.ShallowCopy(); o.name = original.name + "(Clone)"; return o; }
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<GameObject> tree = Tree(src);
			List<Component[]> pairs = new List<Component[]>();
			foreach (GameObject g in tree)
			{
				GameObject n = new GameObject(g.name);
				n.tag = g.tag; n.layer = g.layer; n.activeValue = g.activeSelf;
				map[g] = n; map[g.transform] = n.transform;
				Transform t = n.transform, s = g.transform;
				t.localPosition = s.localPosition; t.localRotation = s.localRotation; t.localScale = s.localScale;
				if (g != src) { Transform np = (Transform)map[s._parent]; t._parent = np; np.children.Add(t); }
				foreach (Component c in g.components)
				{
					if (c is Transform) continue;
					Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
					nc.go = n;
					if (c is Behaviour b) ((Behaviour)nc)._enabled = b._enabled;
					n.components.Add(nc);
					map[c] = nc;
					pairs.Add(new[] { c, nc });
				}
			}
			GameObject root = (GameObject)map[src];
			root.name = src.name + "(Clone)";
			if (pos.HasValue) { root.transform.localPosition = pos.Value; root.transform.localRotation = rot; }
			foreach (Component[] p in pairs) CopyFields(p[0], p[1], p[0].GetType(), map);
			foreach (Component[] p in pairs) Attach(p[1]);
			if (mode == 0)
			{
				foreach (Component[] p in pairs) Awake(p[1]);
				foreach (Component[] p in pairs) Refresh(p[1]);
			}
			return (Object)map[original];
		}
		static bool Core(Type k) { return k == typeof(Object) || k == typeof(Component) || k == typeof(Behaviour) || k == typeof(MonoBehaviour) || k == typeof(Transform); }
		// Unity serialisation for game types; every field for the stand-ins' own types.
		static void CopyFields(object from, object to, Type t, Dictionary<object, object> map)
		{
			for (Type k = t; k != null && k != typeof(object) && !Core(k); k = k.BaseType)
			{
				bool all = k.Assembly == stubs;
				foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (all || Serialized(f)) f.SetValue(to, CopyValue(f.GetValue(from), map));
			}
		}
		// As Unity's serialiser does, a serialised field is never null: empty arrays, lists and strings, new plain objects.
		static void Defaults(object o, Type t, int depth)
		{
			for (Type k = t; k != null && k != typeof(object) && !Core(k) && k.Assembly != stubs; k = k.BaseType)
				foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					Type ft = f.FieldType;
					if (!Serialized(f) || f.GetValue(o) != null || typeof(Object).IsAssignableFrom(ft) || ft.IsValueType) continue;
					if (ft == typeof(string)) f.SetValue(o, "");
					else if (ft.IsArray) f.SetValue(o, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft.IsGenericType || (ft.Assembly != stubs && depth < 5))
					{
						object v = Activator.CreateInstance(ft, true);
						if (!ft.IsGenericType) Defaults(v, ft, depth + 1);
						f.SetValue(o, v);
					}
				}
		}
		static bool Serialized(FieldInfo f)
		{
			return (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsNotSerialized && !f.IsInitOnly && Serializable(f.FieldType);
		}
		static bool UserSerializable(Type t) { return !(t.Namespace ?? "").StartsWith("System") && t.IsDefined(typeof(SerializableAttribute), false); }
		static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.Assembly == stubs) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			return UserSerializable(t) && !t.IsAbstract;
		}
		static object CopyValue(object v, Dictionary<object, object> map)
		{
			if (v == null) return null;
			object done;
			if (v is Object o) return map.TryGetValue(o, out done) ? done : o;
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || v is string || (t.IsValueType && t.Assembly == stubs)) return v;
			if (map.TryGetValue(v, out done)) return done;
			if (v is Array a)
			{
				Array n = Array.CreateInstance(t.GetElementType(), a.Length);
				map[v] = n;
				for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map), i);
				return n;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList n = (IList)Activator.CreateInstance(t);
				map[v] = n;
				foreach (object e in (IList)v) n.Add(CopyValue(e, map));
				return n;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>))
			{
				IDictionary n = (IDictionary)Activator.CreateInstance(t);
				map[v] = n;
				foreach (DictionaryEntry e in (IDictionary)v) n[CopyValue(e.Key, map)] = CopyValue(e.Value, map);
				return n;
			}
			if (t.IsValueType && UserSerializable(t))
			{
				object n = RuntimeHelpers.GetObjectValue(v);
				CopyFields(v, n, t, map);
				return n;
			}
			if (!t.IsValueType && !typeof(Delegate).IsAssignableFrom(t) && (t.Assembly == stubs || UserSerializable(t)))
			{
				object n;
				try { n = Activator.CreateInstance(t, true); } catch (MissingMethodException) { n = RuntimeHelpers.GetUninitializedObject(t); }
				map[v] = n;
				CopyFields(v, n, t, map);
				return n;
			}
			return v;
		}

		// ---- messages ----
		// Methods named so with 0 or 1 parameter, most derived first; Item2 is the parameter type or null.
		static (MethodInfo, Type)[] Methods(Type t, string name)
		{
			(MethodInfo, Type)[] r;
			if (methods.TryGetValue((t, name), out r)) return r;
			List<(MethodInfo, Type)> l = new List<(MethodInfo, Type)>();
			for (Type k = t; k != null && !Core(k); k = k.BaseType)
				foreach (MethodInfo m in k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					ParameterInfo[] ps = m.GetParameters();
					if (m.Name == name && ps.Length <= 1 && !m.IsGenericMethodDefinition) l.Add((m, ps.Length == 0 ? null : ps[0].ParameterType));
				}
			return methods[(t, name)] = l.ToArray();
		}
		static (MethodInfo, Type) Pick(Type t, string name, object arg, bool hasArg)
		{
			(MethodInfo, Type) zero = (null, null);
			foreach ((MethodInfo, Type) m in Methods(t, name))
			{
				if (m.Item2 == null) { if (zero.Item1 == null) zero = m; if (!hasArg || arg == null) return m; }
				else if (hasArg && (arg == null ? !m.Item2.IsValueType : m.Item2.IsInstanceOfType(arg))) return m;
			}
			return zero;
		}
		static void Call(Component c, string name) { object r; Call(c, name, null, false, out r); }
		static bool Call(Component c, string name, object arg, bool hasArg, out object result)
		{
			result = null;
			(MethodInfo m, Type p) = Pick(c.GetType(), name, arg, hasArg);
			if (m == null) return false;
			try { result = m.Invoke(c, p == null ? null : new[] { arg }); }
			catch (TargetInvocationException e) { LogException(e.InnerException ?? e); }
			return true;
		}
		// Like the console: the exception and the game's own stack lines.
		internal static void LogException(Exception e)
		{
			string text = e.GetType().Name + ": " + e.Message;
			foreach (string line in (e.StackTrace ?? "").Split('\n'))
				if (!line.Contains("System.Reflection.") && !line.Contains("System.RuntimeMethodHandle")) text += "\n" + line.TrimEnd();
			Debug.LogError(text);
		}
		internal static bool Deliver(GameObject go, string name, object arg, bool enabledOnly)
		{
			bool any = false;
			object r;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour b && !b.destroyed && (!enabledOnly || b._enabled)) any |= Call(b, name, arg, true, out r);
			return any;
		}
		internal static void Send(GameObject go, string message, object arg) { if (go) Deliver(go, message, arg, true); }

		// ---- coroutines and invokes ----
		internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator routine)
		{
			if (routine == null) return null;
			if (!b.go.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the game object '" + b.name + "' is inactive!"); return null; }
			Coroutine co = new Coroutine { owner = b };
			co.stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}
		static void Advance(Coroutine co)
		{
			while (true)
			{
				if (co.stack.Count == 0) { Finish(co); return; }
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { LogException(e); Finish(co); return; }
				if (!more) { co.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator inner) { co.stack.Push(inner); continue; }
				co.wait = y;
				co.frame = Time.frameCount;
				if (y is WaitForSeconds w) co.resumeAt = (float)(Time.now + w.seconds);
				return;
			}
		}
		// A coroutine waiting for this one resumes at once, as in Unity.
		static void Finish(Coroutine co)
		{
			co.done = true;
			foreach (Coroutine w in coroutines.ToArray())
				if (w.wait == co && !w.done && !w.owner.destroyed && w.frame < Time.frameCount) Advance(w);
		}
		static bool Ready(Coroutine co, bool endOfFrame)
		{
			object y = co.wait;
			if (y is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame || co.frame >= Time.frameCount) return false;
			if (y is WaitForSeconds) return Time.now >= co.resumeAt - 1e-5;
			if (y is AsyncOperation op) return op.isDone;
			if (y is Coroutine c) return c.done;
			return true;
		}
		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
				if (!co.done && !co.owner.destroyed && Ready(co, endOfFrame)) Advance(co);
		}
		internal static void AddInvoke(MonoBehaviour b, string name, float t, float rate) { invokes.Add(new Inv { b = b, name = name, due = Time.now + t, rate = rate }); }
		internal static void CancelInvoke(MonoBehaviour b, string name)
		{
			foreach (Inv i in invokes) if ((object)i.b == b && (name == null || i.name == name)) i.dead = true;
			invokes.RemoveAll(i => i.dead);
		}
		internal static bool IsInvoking(MonoBehaviour b, string name)
		{
			foreach (Inv i in invokes) if (!i.dead && (object)i.b == b && i.name == name) return true;
			return false;
		}
		static void RunInvokes()
		{
			foreach (Inv i in invokes.ToArray())
			{
				if (i.dead || i.b.destroyed || i.due > Time.now + 1e-5) continue;
				if (i.rate > 0f) i.due += i.rate; else i.dead = true;
				object r;
				Call(i.b, i.name, null, false, out r);
			}
			invokes.RemoveAll(i => i.dead);
		}

		// ---- scenes ----
		internal static bool Known(string name)
		{
			if (scenes.ContainsKey(name)) return true;
			Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
			return false;
		}
		internal static void RequestLevel(string name, AsyncOperation op)
		{
			if (!Known(name)) return;
			nextLevel = name;
			if (op != null) nextOps.Add(op);
		}
		public static void LoadLevel(string name)
		{
			if (!Known(name)) return;
			foreach (GameObject g in AllObjects)
				if ((object)g.transform._parent == null && !g.kept) DestroyNow(g);
			Prune();
			Application.levelName = name;
			Application.levelIndex = sceneNames.IndexOf(name);
			List<Component> built = pending = new List<Component>();
			int old = mode;
			mode = 1;
			try { scenes[name](); } finally { mode = old; pending = new List<Component>(); }
			foreach (Component c in built) Awake(c);
			foreach (Component c in built) Refresh(c);
			foreach (GameObject g in AllObjects) if (g.activeInHierarchy) Deliver(g, "OnLevelWasLoaded", Application.levelIndex, false);
		}

		// ---- the frame ----
		static IEnumerable<MonoBehaviour> Running()
		{
			foreach (Component c in comps.ToArray()) if (c is MonoBehaviour b && b.started && b.live && !b.destroyed) yield return b;
		}
		static void Broadcast(string message) { foreach (MonoBehaviour b in Running()) if (b.live && !b.destroyed) Call(b, message); }

		public static void Run(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds * 60f - 1e-3);
			for (int i = 0; i < frames; i++) Step();
		}
		public static void Step()
		{
			Time.BeginFrame();
			Input.BeginFrame();
			foreach (Component c in comps.ToArray())
				if (c is MonoBehaviour b && !b.started && b.live && !b.destroyed)
				{
					b.started = true;
					object r;
					if (Call(b, "Start", null, false, out r) && r is IEnumerator e) StartCoroutine(b, e);
				}
			float fdt = Time.fixedDeltaTime;
			Time.accumulator += Time.deltaTime;
			while (fdt > 0f && Time.accumulator >= fdt - 1e-6f)
			{
				Time.accumulator -= fdt;
				Time.inFixed = true;
				try { Broadcast("FixedUpdate"); Physics.Simulate(fdt); } finally { Time.inFixed = false; }
			}
			Broadcast("Update");
			RunCoroutines(false);
			RunInvokes();
			foreach (Component c in comps.ToArray())
				if (c is IFrameStep fs && !c.destroyed && !(c is Behaviour b && !b._enabled) && c.go.activeInHierarchy) fs.FrameStep(Time.deltaTime);
			Broadcast("LateUpdate");
			// OnGUI runs once per frame in this stub, and the clicked GUILayout button text is
			// cleared right after; Unity calls OnGUI at least twice a frame, for its layout and
			// repaint events.
			Broadcast("OnGUI");
			GUILayout.clicked = null;
			RunCoroutines(true);
			for (int n = 0; n < 10; n++)
			{
				Doom[] due = dooms.FindAll(d => d.due <= Time.now + 1e-5).ToArray();
				if (due.Length == 0) break;
				dooms.RemoveAll(d => Array.IndexOf(due, d) >= 0);
				foreach (Doom d in due) DestroyNow(d.o);
			}
			Prune();
			if (nextLevel != null)
			{
				string level = nextLevel;
				List<AsyncOperation> ops = nextOps;
				nextLevel = null;
				nextOps = new List<AsyncOperation>();
				LoadLevel(level);
				foreach (AsyncOperation op in ops) op.done = true;
			}
			Input.EndFrame();
		}
	}
}

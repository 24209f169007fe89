// Stand-in for the game engine's player loop: scenes, lifecycle messages, triggers, coroutines,
// destruction and level loading, driven one frame at a time by the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<Tuple<Collider, Collider>, bool> touching = new Dictionary<Tuple<Collider, Collider>, bool>();
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
		static int building;
		static float fixedTime;
		internal static string pendingLevel;
		/// <summary>The frame at whose end the current scene was loaded.</summary>
		public static int loadedFrame;

		/// <summary>Registers a scene, built in code, under the name that LoadLevel takes.</summary>
		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		internal static bool HasScene(string name) { return scenes.ContainsKey(name); }

		/// <summary>Marks an object and its children as a template outside the scene.</summary>
		public static GameObject Prefab(GameObject g)
		{
			foreach (GameObject o in g.Tree(true)) o.inScene = false;
			return g;
		}

		internal static IEnumerable<GameObject> SceneObjects() { return objects.Where(g => g.inScene && !g.destroyed).ToArray(); }

		internal static void Register(GameObject g) { objects.Add(g); }

		internal static void Added(Component c)
		{
			var b = c as Behaviour;
			if (b != null && building == 0 && c.gameObject.inScene && c.gameObject.activeInHierarchy) Awaken(b);
		}

		static void Awaken(Behaviour b)
		{
			if (b.awoken || b.destroyed) return;
			b.awoken = true;
			Call(b, "Awake");
			if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
		}

		static void AwakenTree(GameObject root)
		{
			foreach (GameObject g in root.Tree(false).ToArray())
				foreach (Behaviour b in g.components.OfType<Behaviour>().ToArray()) Awaken(b);
		}

		internal static void ActivationChanged(GameObject g, bool nowActive)
		{
			if (building > 0 || !g.inScene) return;
			if (nowActive)
			{
				foreach (GameObject o in g.Tree(false).ToArray())
					foreach (Behaviour b in o.components.OfType<Behaviour>().ToArray())
					{
						if (!b.awoken) Awaken(b);
						else if (b.enabled) Call(b, "OnEnable");
					}
				return;
			}
			foreach (GameObject o in Affected(g).ToArray())
			{
				foreach (Behaviour b in o.components.OfType<Behaviour>().ToArray())
					if (b.awoken && b.enabled) Call(b, "OnDisable");
				coroutines.RemoveAll(co => co.owner.gameObject == o);
			}
		}

		static IEnumerable<GameObject> Affected(GameObject g)
		{
			yield return g;
			foreach (Transform t in g.transform.children.ToArray())
				if (t.gameObject.activeSelf)
					foreach (GameObject o in Affected(t.gameObject)) yield return o;
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			var key = Tuple.Create(type, name);
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length <= 1);
			return methods[key] = m;
		}

		/// <summary>Calls a message method of any visibility; false when the component has none.</summary>
		internal static bool Call(Component c, string name, object arg = null)
		{
			MethodInfo m = FindMethod(c.GetType(), name);
			if (m == null) return false;
			object[] args = null;
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length == 1)
			{
				Type pt = ps[0].ParameterType;
				if (arg != null && !pt.IsInstanceOfType(arg) && arg is IConvertible && pt.IsPrimitive) arg = Convert.ChangeType(arg, pt);
				else if (arg == null && pt.IsValueType) arg = Activator.CreateInstance(pt);
				args = new[] { arg };
			}
			try
			{
				var routine = m.Invoke(c, args) as IEnumerator;
				if (routine != null && c is MonoBehaviour) StartCoroutine((MonoBehaviour)c, routine, name);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + "\n" + e.InnerException.StackTrace);
			}
			return true;
		}

		/// <summary>Sends a message to every behaviour of the active scene objects (as the OS's pause and resume do).</summary>
		public static void SendToAll(string message, object arg)
		{
			foreach (GameObject g in SceneObjects())
				foreach (Behaviour b in g.components.OfType<MonoBehaviour>().ToArray())
					if (b.awoken && !b.destroyed && g.activeInHierarchy) Call(b, message, arg);
		}

		static void Broadcast(string message)
		{
			foreach (GameObject g in SceneObjects())
				foreach (Behaviour b in g.components.OfType<MonoBehaviour>().ToArray())
					if (b.started && b.enabled && !b.destroyed && g.activeInHierarchy) Call(b, message);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
		{
			var co = new Coroutine { owner = owner, method = method };
			co.stack.Push(routine);
			Step(co);
			if (!co.done) coroutines.Add(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string method)
		{
			foreach (Coroutine co in coroutines.Where(c => c.owner == owner && c.method == method)) co.done = true;
		}

		static void Step(Coroutine co)
		{
			co.waitFor = null;
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); co.done = true; return; }
				if (!more) { co.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
				if (y is WaitForSeconds) co.waitUntil = Time.time + ((WaitForSeconds)y).seconds;
				co.waitFor = y as Coroutine;
				co.frame = Time.frameCount;
				return;
			}
			co.done = true;
		}

		internal static void DestroyLater(Object obj, float delay) { toDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay)); }

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			var g = obj as GameObject;
			if (g == null)
			{
				var c = (Component)obj;
				var b = c as Behaviour;
				if (b != null && b.awoken)
				{
					if (b.enabled && c.gameObject.activeInHierarchy) Call(b, "OnDisable");
					Call(b, "OnDestroy");
				}
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				coroutines.RemoveAll(co => co.owner == c);
				return;
			}
			foreach (GameObject o in g.Tree(true).ToArray())
			{
				foreach (Component c in o.components.ToArray()) DestroyNow(c);
				o.destroyed = true;
				coroutines.RemoveAll(co => co.owner.gameObject == o);
			}
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			objects.RemoveAll(o => o.destroyed);
		}

		/// <summary>Makes a copy of an object's hierarchy, as Object.Instantiate does.</summary>
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original is GameObject ? (GameObject)original : ((Component)original).gameObject;
			var map = new Dictionary<object, object>();
			building++;
			GameObject copy = Copier.CopyTree(source, map);
			foreach (KeyValuePair<object, object> pair in map.ToArray())
				if (pair.Key is Component) Copier.CopyFields(pair.Key, pair.Value, map);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position ?? source.transform.position;
			copy.transform.localRotation = rotation ?? source.transform.rotation;
			building--;
			if (building == 0) AwakenTree(copy);
			return (Object)map[original];
		}

		/// <summary>Loads a scene now: destroys every object, builds the scene, wakes its objects.</summary>
		public static void LoadLevel(string name)
		{
			pendingLevel = null;
			// Every root object is destroyed here, with no exception for objects kept by
			// DontDestroyOnLoad as Unity makes.
			foreach (GameObject g in objects.Where(o => o.transform.parent == null).ToArray()) DestroyNow(g);
			objects.Clear();
			coroutines.Clear();
			toDestroy.Clear();
			touching.Clear();
			Time.timeSinceLevelLoad = 0;
			loadedFrame = Time.frameCount;
			building++;
			try { scenes[name](); }
			finally { building--; }
			foreach (GameObject g in objects.Where(o => o.inScene && o.transform.parent == null).ToArray()) AwakenTree(g);
		}

		/// <summary>Runs one frame: Start, FixedUpdate, triggers (the physics step), Update, coroutines, LateUpdate, destruction, level load.</summary>
		public static void Frame()
		{
			// The step is fixed at 1/targetFrameRate seconds, or 1/60 when no rate is set, so
			// every frame lasts the same; Unity instead measures the real time that passed between
			// frames.
			float step = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
			Time.frameCount++;
			Time.unscaledDeltaTime = step;
			Time.realtimeSinceStartup += step;
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;

			foreach (GameObject g in SceneObjects())
				foreach (Behaviour b in g.components.OfType<MonoBehaviour>().ToArray())
					if (b.awoken && !b.started && b.enabled && !b.destroyed && g.activeInHierarchy)
					{
						b.started = true;
						Call(b, "Start");
					}

			fixedTime += Time.deltaTime;
			float frameDelta = Time.deltaTime;
			Time.deltaTime = Time.fixedDeltaTime;
			for (; fixedTime >= Time.fixedDeltaTime; fixedTime -= Time.fixedDeltaTime) Broadcast("FixedUpdate");
			Time.deltaTime = frameDelta;
			Triggers();

			Broadcast("Update");
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done || co.owner.destroyed || co.frame == Time.frameCount) continue;
				if (co.waitUntil > Time.time || (co.waitFor != null && !co.waitFor.done)) continue;
				Step(co);
			}
			coroutines.RemoveAll(co => co.done || co.owner.destroyed);
			Broadcast("LateUpdate");

			foreach (KeyValuePair<Object, float> pair in toDestroy.ToArray())
				if (pair.Value <= Time.time)
				{
					toDestroy.Remove(pair);
					DestroyNow(pair.Key);
				}
			Input.EndFrame();
			if (pendingLevel != null) LoadLevel(pendingLevel);
		}

		static void Triggers()
		{
			var live = SceneObjects().Where(g => g.activeInHierarchy)
				.SelectMany(g => g.components.OfType<BoxCollider>()).Where(c => c.enabled)
				.Select(c => Tuple.Create(c, c.WorldBounds())).ToArray();
			var now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < live.Length; i++)
				for (int j = i + 1; j < live.Length; j++)
				{
					BoxCollider a = live[i].Item1, b = live[j].Item1;
					// Only BoxColliders are tested, as axis-aligned world boxes, and a touching
					// pair needs no Rigidbody here, unlike Unity, where at least one of the two
					// colliders must have a Rigidbody before trigger messages are sent.
					if ((!a.isTrigger && !b.isTrigger) || a.gameObject == b.gameObject) continue;
					Vector3[] p = live[i].Item2, q = live[j].Item2;
					if (p[0].x > q[1].x || q[0].x > p[1].x || p[0].y > q[1].y || q[0].y > p[1].y || p[0].z > q[1].z || q[0].z > p[1].z) continue;
					var key = Tuple.Create((Collider)a, (Collider)b);
					now.Add(key);
					string message = touching.ContainsKey(key) ? "OnTriggerStay" : "OnTriggerEnter";
					touching[key] = true;
					SendBoth(a, b, message);
				}
			foreach (Tuple<Collider, Collider> key in touching.Keys.ToArray())
				if (!now.Contains(key))
				{
					touching.Remove(key);
					if (key.Item1 && key.Item2 && key.Item1.gameObject.activeInHierarchy && key.Item2.gameObject.activeInHierarchy)
						SendBoth(key.Item1, key.Item2, "OnTriggerExit");
				}
		}

		static void SendBoth(Collider a, Collider b, string message)
		{
			foreach (Component c in a.gameObject.components.OfType<MonoBehaviour>().ToArray()) if (!c.destroyed) Call(c, message, b);
			foreach (Component c in b.gameObject.components.OfType<MonoBehaviour>().ToArray()) if (!c.destroyed) Call(c, message, a);
		}
	}
}

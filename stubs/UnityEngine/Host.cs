// Stand-in for the Unity player's runtime: the world of objects, the lifecycle messages in Unity's
// order, coroutines, Invoke, Destroy at the end of the frame, Instantiate with references remapped
// into the clone, scene loading through the host's scene list, contacts that a run reports.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>The build's scene list: index, name and the code that builds the scene.</summary>
		public static List<KeyValuePair<string, Action>> Scenes = new List<KeyValuePair<string, Action>>();
		/// <summary>Other names of a scene of the list.</summary>
		public static Dictionary<string, int> Aliases = new Dictionary<string, int>();
		public static Action<string> Log = Console.WriteLine;
		public static bool QuitRequested;
		public static int Frame;
		public static float FrameTime = 0.02f;

		internal static List<GameObject> world = new List<GameObject>();
		internal static List<Pending> invokes = new List<Pending>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static List<Contact> contacts = new List<Contact>();
		static int suspend;
		static string pendingScene;
		static AsyncOperation pendingOp;
		internal static int loadedLevel;
		internal static string loadedLevelName = "";

		internal class Pending { public MonoBehaviour owner; public string method; public float at; }
		class Contact { public GameObject a, b; public bool trigger; }

		// ---- the world ----
		internal static void Register(GameObject go) { world.Add(go); }
		internal static IEnumerable<GameObject> ActiveObjects() { return world.Where(g => !g.destroyed && g.activeInHierarchy).ToList(); }
		internal static IEnumerable<GameObject> Hierarchy(GameObject go)
		{
			yield return go;
			foreach (Transform c in go.transform.children.ToArray())
				foreach (GameObject g in Hierarchy(c.gameObject)) yield return g;
		}
		static IEnumerable<MonoBehaviour> Behaviours(GameObject go) { return go.components.OfType<MonoBehaviour>().Where(b => !b.destroyed).ToArray(); }

		/// <summary>Makes a built object a template outside the scene: no lifecycle, not found by Find.</summary>
		public static GameObject MakePrefab(GameObject go)
		{
			go.prefab = true;
			foreach (GameObject g in Hierarchy(go)) world.Remove(g);
			return go;
		}

		// ---- lifecycle ----
		internal static void Added(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && suspend == 0 && c.go.activeInHierarchy) Wake(b);
		}
		static void Wake(MonoBehaviour b)
		{
			if (!b.awoken) { b.awoken = true; Call(b, "Awake", null); }
			if (b.enabled && !b.destroyed && b.go.activeInHierarchy) Call(b, "OnEnable", null);
		}
		internal static void ActiveChanged(GameObject go, bool was)
		{
			bool now = go.activeInHierarchy;
			if (was == now || suspend > 0) return;
			foreach (GameObject g in Hierarchy(go).ToArray())
			{
				if (g != go && !g.active) continue;
				foreach (MonoBehaviour b in Behaviours(g))
				{
					if (now) Wake(b);
					else
					{
						StopCoroutines(c => c.owner == b);
						if (b.enabled && b.awoken) Call(b, "OnDisable", null);
					}
				}
			}
		}
		internal static void EnabledChanged(Behaviour c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || suspend > 0 || !b.go.activeInHierarchy) return;
			if (b.enabled) Wake(b); else if (b.awoken) Call(b, "OnDisable", null);
		}

		// ---- messages by name ----
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static MethodInfo Find(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
			return methods[key] = m;
		}
		/// <summary>Calls a message on a behaviour; an exception is logged as Unity logs it. False when it has no such method.</summary>
		internal static bool Call(MonoBehaviour b, string name, object arg)
		{
			MethodInfo m = Find(b.GetType(), name);
			if (m == null) return false;
			object result = Run(b, m, arg);
			if (result is IEnumerator) StartCoroutine(b, (IEnumerator)result, null);
			return true;
		}
		internal static object Invoke(MonoBehaviour b, string name, object arg)
		{
			MethodInfo m = Find(b.GetType(), name);
			if (m == null) { Debug.LogError("Method " + name + " not found on " + b.GetType().Name); return null; }
			return Run(b, m, arg);
		}
		static object Run(MonoBehaviour b, MethodInfo m, object arg)
		{
			try { return m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { arg }); }
			catch (TargetInvocationException e) { LogException(e.InnerException); return null; }
		}
		static void LogException(Exception e)
		{
			// Only the first line of the stack trace is kept, unlike Unity, which logs the whole
			// trace.
			string at = (e.StackTrace ?? "").Split('\n').FirstOrDefault() ?? "";
			Log(e.GetType().Name + ": " + e.Message + " " + at.Trim());
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine, method = method };
			if (routine == null) { c.done = true; return c; }
			coroutines.Add(c);
			Step(c);
			return c;
		}
		internal static void StopCoroutines(Func<Coroutine, bool> which)
		{
			foreach (Coroutine c in coroutines.Where(which).ToArray()) { c.done = true; coroutines.Remove(c); }
		}
		static void Step(Coroutine c)
		{
			c.frame = Frame;
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { LogException(e); more = false; }
			if (!more) { c.done = true; coroutines.Remove(c); return; }
			c.current = c.routine.Current;
			WaitForSeconds w = c.current as WaitForSeconds;
			if (w != null) c.resumeAt = Time.time + w.seconds;
		}
		static bool Ready(Coroutine c, bool endOfFrame)
		{
			if (c.done || c.frame == Frame && !endOfFrame) return false;
			object y = c.current;
			if (y is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame) return false;
			if (y is WaitForSeconds) return Time.time >= c.resumeAt;
			if (y is Coroutine) return ((Coroutine)y).done;
			if (y is AsyncOperation) return ((AsyncOperation)y).isDone;
			if (y is WWW) return ((WWW)y).isDone;
			return true;
		}
		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.owner.destroyed || c.owner.go.destroyed) { c.done = true; coroutines.Remove(c); continue; }
				if (Ready(c, endOfFrame)) Step(c);
			}
		}

		// ---- destroy ----
		internal static void Destroy(Object obj, float delay)
		{
			if (obj != null) destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}
		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (GameObject g in Hierarchy(go).Reverse().ToArray())
				{
					foreach (MonoBehaviour b in Behaviours(g))
					{
						if (b.enabled && g.activeInHierarchy && b.awoken) Call(b, "OnDisable", null);
						if (b.awoken) Call(b, "OnDestroy", null);
					}
					world.Remove(g);
					foreach (Component c in g.components) c.destroyed = true;
					g.destroyed = true;
				}
				if (go.transform._parent != null) go.transform._parent.children.RemoveAll(t => ReferenceEquals(t, go.transform));
				contacts.RemoveAll(k => k.a.destroyed || k.b.destroyed);
				return;
			}
			Component comp = (Component)obj;
			MonoBehaviour mb = comp as MonoBehaviour;
			if (mb != null && mb.awoken)
			{
				if (mb.enabled && mb.go.activeInHierarchy) Call(mb, "OnDisable", null);
				Call(mb, "OnDestroy", null);
			}
			comp.destroyed = true;
			comp.go.components.Remove(comp);
		}

		// ---- instantiate ----
		internal static Object Instantiate(Object original)
		{
			GameObject src = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<object, object> map = new Dictionary<object, object>();
			suspend++;
			GameObject copy;
			try
			{
				copy = CloneObjects(src, map);
				copy.name = src.name + "(Clone)";
				foreach (KeyValuePair<object, object> p in map.ToArray())
					if (p.Key is Component && !(p.Key is Transform)) CopyFields(p.Key, p.Value, map);
				foreach (KeyValuePair<object, object> p in map.ToArray())
					if (p.Key is Transform) { Transform a = (Transform)p.Key, b = (Transform)p.Value; b.localPosition = a.localPosition; b.localRotation = a.localRotation; b.localScale = a.localScale; }
			}
			finally { suspend--; }
			if (suspend == 0) Activate(Hierarchy(copy).ToArray());
			return (Object)map[original];
		}
		static GameObject CloneObjects(GameObject src, Dictionary<object, object> map)
		{
			GameObject g = new GameObject(src.name);
			if (src.transform is RectTransform) g.AddComponent<RectTransform>();
			g.tag = src.tag; g.layer = src.layer; g.active = src.active;
			map[src] = g;
			map[src.transform] = g.transform;
			foreach (Component c in src.components.Skip(1))
			{
				Component n = g.AddComponent(c.GetType());
				map[c] = n;
			}
			foreach (Transform child in src.transform.children)
			{
				GameObject cg = CloneObjects(child.gameObject, map);
				cg.transform._parent = g.transform;
				g.transform.children.Add(cg.transform);
			}
			return g;
		}
		static readonly Assembly engine = typeof(Host).Assembly;
		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (t == typeof(MonoBehaviour) && f.Name != "useGUILayout") continue;
					// Public readonly fields count as serialized here and are copied into the
					// clone, unlike Unity, which serializes no readonly field.
					bool serialized = t.Assembly == engine || f.IsPublic && !f.IsNotSerialized || f.IsDefined(typeof(SerializeField), false);
					if (serialized) f.SetValue(to, Copy(f.GetValue(from), map));
				}
		}
		static object Copy(object v, Dictionary<object, object> map)
		{
			if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
			object o;
			if (map.TryGetValue(v, out o)) return o;
			// Delegates keep their original targets, so a clone's handlers still point at the
			// original's listeners. Unity serializes no delegate and leaves the new component's
			// initial value.
			if (v is Object || v is Delegate) return v;
			Type t = v.GetType();
			if (t.IsArray)
			{
				Array a = (Array)v, b = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) b.SetValue(Copy(a.GetValue(i), map), i);
				return b;
			}
			if (v is IList && t.IsGenericType)
			{
				IList b = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) b.Add(Copy(e, map));
				return b;
			}
			if (t.IsValueType || t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly)
			{
				object n = t.IsValueType ? v : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
				if (!t.IsValueType)
					for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
						foreach (FieldInfo f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							f.SetValue(n, Copy(f.GetValue(v), map));
				return n;
			}
			// Any other reference value, such as a Dictionary, ends up shared between original and
			// clone. Unity does not serialize it, so there the clone keeps its own initial value.
			return v;
		}
		static void Activate(GameObject[] objects)
		{
			foreach (GameObject g in objects)
				if (!g.destroyed && g.activeInHierarchy)
					foreach (MonoBehaviour b in Behaviours(g)) Wake(b);
		}

		// ---- scenes ----
		internal static int SceneIndex(string name)
		{
			int i = Scenes.FindIndex(s => s.Key == name);
			if (i < 0 && Aliases.ContainsKey(name)) i = Aliases[name];
			// An unknown scene throws here, unlike Unity, which logs an error and loads nothing.
			if (i < 0) throw new ArgumentException("Scene '" + name + "' is not in the build's scene list");
			return i;
		}
		internal static void RequestLoad(string name) { pendingScene = name; }
		internal static AsyncOperation RequestLoadAsync(string name)
		{
			SceneIndex(name);
			pendingOp = new AsyncOperation { scene = name };
			return pendingOp;
		}
		/// <summary>Unloads the current scene (but what is kept across loads) and builds, then wakes, the named one.</summary>
		public static void LoadScene(string name)
		{
			int index = SceneIndex(name);
			foreach (GameObject g in world.Where(g => g.transform._parent == null && !g.transform.root.gameObject.keep).ToArray()) DestroyNow(g);
			invokes.RemoveAll(p => p.owner.destroyed);
			contacts.Clear();
			loadedLevel = index;
			loadedLevelName = name;
			Time.levelLoadTime = Time.time;
			int before = world.Count;
			suspend++;
			try { Scenes[index].Value(); }
			finally { suspend--; }
			Activate(world.Skip(before).ToArray());
			FlushDestroys();
		}

		// ---- frames ----
		/// <summary>Runs one frame: Start, FixedUpdate, Update, Invoke, coroutines, LateUpdate, end of frame, destroys, scene loads.</summary>
		public static void RunFrame()
		{
			Frame++;
			Time.Advance(FrameTime);
			MonoBehaviour[] live = world.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(Behaviours).Where(b => b.enabled).ToArray();
			foreach (MonoBehaviour b in live)
				if (!b.started && Alive(b)) { b.started = true; Call(b, "Start", null); }
			foreach (Contact k in contacts.ToArray())
			{
				Deliver(k.a, k.b, k.trigger ? "OnTriggerStay" : "OnCollisionStay", k.trigger);
				Deliver(k.b, k.a, k.trigger ? "OnTriggerStay" : "OnCollisionStay", k.trigger);
			}
			// FixedUpdate runs exactly once per frame here and is skipped when timeScale is 0.
			// Unity instead runs it zero or more times per frame to keep a fixed timestep.
			if (Time.timeScale > 0f) foreach (MonoBehaviour b in live) if (Alive(b)) Call(b, "FixedUpdate", null);
			foreach (MonoBehaviour b in live) if (Alive(b)) Call(b, "Update", null);
			foreach (Pending p in invokes.Where(p => Time.time >= p.at).ToArray())
			{
				invokes.Remove(p);
				if (!p.owner.destroyed && p.owner.go.activeInHierarchy) Invoke(p.owner, p.method, null);
			}
			RunCoroutines(false);
			foreach (MonoBehaviour b in live) if (Alive(b)) Call(b, "LateUpdate", null);
			RunCoroutines(true);
			Input.EndFrame();
			FlushDestroys();
			if (pendingOp != null && !pendingOp.isDone)
			{
				// Progress steps through 0.3, 0.6 and 0.9 over three frames, and the scene loads
				// in the frame it reaches 0.9. Unlike Unity, where progress follows the actual
				// load, these steps are fixed.
				pendingOp.progress = Mathf.Min(0.9f, pendingOp.progress + 0.3f);
				if (pendingOp.progress >= 0.9f) { AsyncOperation op = pendingOp; pendingOp = null; LoadScene(op.scene); op.progress = 1f; op.isDone = true; }
			}
			if (pendingScene != null) { string s = pendingScene; pendingScene = null; LoadScene(s); }
		}
		/// <summary>Destroys what is due; what the scene's Awake destroyed goes before its first Start.</summary>
		static void FlushDestroys()
		{
			foreach (KeyValuePair<Object, float> d in destroys.Where(d => d.Value <= Time.time).ToArray()) { destroys.Remove(d); DestroyNow(d.Key); }
		}
		static bool Alive(MonoBehaviour b) { return !b.destroyed && b.enabled && b.go.activeInHierarchy; }

		// ---- contacts reported by the run ----
		public static void Touch(GameObject a, GameObject b, bool trigger)
		{
			contacts.Add(new Contact { a = a, b = b, trigger = trigger });
			Deliver(a, b, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger);
			Deliver(b, a, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger);
		}
		public static void Leave(GameObject a, GameObject b)
		{
			foreach (Contact k in contacts.Where(k => k.a == a && k.b == b || k.a == b && k.b == a).ToArray())
			{
				contacts.Remove(k);
				Deliver(a, b, k.trigger ? "OnTriggerExit" : "OnCollisionExit", k.trigger);
				Deliver(b, a, k.trigger ? "OnTriggerExit" : "OnCollisionExit", k.trigger);
			}
		}
		/// <summary>An object with colliders, none of them enabled, makes no contact.</summary>
		static bool Untouchable(GameObject g)
		{
			Collider[] c = g.GetComponents<Collider>();
			// An object with no collider at all still gets contacts, unlike Unity, where both
			// sides need a collider.
			return c.Length > 0 && !c.Any(x => x.enabled);
		}
		static void Deliver(GameObject to, GameObject other, string message, bool trigger)
		{
			if (to.destroyed || other.destroyed || !to.activeInHierarchy || Untouchable(to) || Untouchable(other)) return;
			Collider col = other.GetComponent<Collider>();
			object arg = trigger ? (object)col : new Collision(other, col);
			// Only enabled behaviours get the message, unlike Unity, which also sends collision
			// and trigger messages to disabled ones.
			foreach (MonoBehaviour b in Behaviours(to)) if (b.enabled) Call(b, message, arg);
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string method;
		internal object current;
		internal float resumeAt;
		internal int frame;
		internal bool done;
	}
}

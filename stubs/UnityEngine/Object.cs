// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour. Objects live in Host's world; lifecycle messages are found by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		internal bool destroyed;
		string _name;
		public virtual string name { get { return _name; } set { _name = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && this == null; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static void Destroy(Object obj) { Host.Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { Host.Destroy(obj, t); }
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj is Component ? ((Component)obj).gameObject : obj as GameObject;
			if (go != null) go.transform.root.gameObject.keep = true;
		}
		public static T Instantiate<T>(T original) where T : Object { return (T)Host.Instantiate(original); }
		public static Object Instantiate(Object original) { return Host.Instantiate(original); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object o = Host.Instantiate(original);
			Transform t = o is Component ? ((Component)o).transform : ((GameObject)o).transform;
			t.position = position; t.rotation = rotation;
			return o;
		}
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{ return (T)Instantiate((Object)original, position, rotation); }
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
		public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
		public static Object[] FindObjectsOfType(Type type)
		{
			if (typeof(GameObject).IsAssignableFrom(type)) return Host.ActiveObjects().ToArray();
			return Host.ActiveObjects().SelectMany(g => g.components).Where(c => type.IsInstanceOfType(c)).ToArray();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true, keep, prefab, awoken;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name) { this.name = name; AddComponent(typeof(Transform)); Host.Register(this); }

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { Transform p = transform.parent; return active && !prefab && (p == null || p.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			Host.ActiveChanged(this, was);
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			if (c is RectTransform && components.Count > 0) { ((RectTransform)c).Take(transform); components[0] = c; return c; }
			components.Add(c);
			Host.Added(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component[] GetComponents(Type type) { return components.Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray(); }
		public T[] GetComponents<T>() { return GetComponents(typeof(T)).Cast<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return Host.Hierarchy(this).Where(g => includeInactive || g.activeInHierarchy)
				.SelectMany(g => g.GetComponents<T>()).ToArray();
		}

		public void SendMessage(string method) { SendMessage(method, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, SendMessageOptions options) { SendMessage(method, null, options); }
		public void SendMessage(string method, object value, SendMessageOptions options)
		{
			bool got = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) got |= Host.Call((MonoBehaviour)c, method, value);
			if (!got && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver!");
		}
		/// <summary>
		/// The options argument is ignored and each object on the way up gets the message with
		/// DontRequireReceiver, so nothing is logged when no receiver exists; Unity logs an error
		/// in that case for RequireReceiver.
		/// </summary>
		public void SendMessageUpwards(string method, SendMessageOptions options)
		{
			for (Transform t = transform; t != null; t = t.parent) t.gameObject.SendMessage(method, null, SendMessageOptions.DontRequireReceiver);
		}
		public void BroadcastMessage(string method) { BroadcastMessage(method, null, SendMessageOptions.RequireReceiver); }
		/// <summary>
		/// Options are ignored here too: every active object in the hierarchy gets
		/// DontRequireReceiver, so the RequireReceiver overload never reports a missing receiver,
		/// unlike Unity.
		/// </summary>
		public void BroadcastMessage(string method, object value, SendMessageOptions options)
		{
			foreach (GameObject g in Host.Hierarchy(this).Where(g => g.activeInHierarchy).ToArray())
				g.SendMessage(method, value, SendMessageOptions.DontRequireReceiver);
		}

		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.TrimStart('/').Split('/');
				GameObject root = Host.ActiveObjects().FirstOrDefault(g => g.transform.parent == null && g.name == parts[0]);
				Transform t = root == null ? null : root.transform.Find(string.Join("/", parts.Skip(1)));
				return t == null || !t.gameObject.activeInHierarchy ? null : t.gameObject;
			}
			return Host.ActiveObjects().FirstOrDefault(g => g.name == name);
		}
		/// <summary>
		/// Any tag string is accepted: an undefined tag gives an empty array here, and null from
		/// FindGameObjectWithTag, unlike Unity, which throws for a tag that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.ActiveObjects().Where(g => g.tag == tag).ToArray(); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string method) { go.SendMessage(method); }
		public void SendMessage(string method, SendMessageOptions options) { go.SendMessage(method, options); }
		public void SendMessageUpwards(string method, SendMessageOptions options) { go.SendMessageUpwards(method, options); }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public bool enabled
		{
			get { return _enabled; }
			set { if (_enabled == value) return; _enabled = value; Host.EnabledChanged(this); }
		}
		public bool isActiveAndEnabled { get { return _enabled && go.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public bool useGUILayout;
		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string method) { return StartCoroutine(method, null); }
		public Coroutine StartCoroutine(string method, object value)
		{
			IEnumerator e = (IEnumerator)Host.Invoke(this, method, value);
			return Host.StartCoroutine(this, e, method);
		}
		public void StopCoroutine(IEnumerator routine) { Host.StopCoroutines(c => c.owner == this && c.routine == routine); }
		public void StopCoroutine(string method) { Host.StopCoroutines(c => c.owner == this && c.method == method); }
		public void StopAllCoroutines() { Host.StopCoroutines(c => c.owner == this); }

		public void Invoke(string method, float time) { Host.invokes.Add(new Host.Pending { owner = this, method = method, at = Time.time + time }); }
		public void CancelInvoke(string method) { Host.invokes.RemoveAll(p => p.owner == this && p.method == method); }
	}
}

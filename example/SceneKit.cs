// Helpers for the scene builders: objects, components, and what Unity's deserialization gives to the
// public fields that a scene leaves empty.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class SceneKit
{
	/// <summary>A new object, under parent when given.</summary>
	public static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		if (!active) go.SetActive(false);
		return go;
	}

	/// <summary>A new object with the component T, under parent when given.</summary>
	public static T Obj<T>(string name, GameObject parent = null, bool active = true) where T : Component
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	/// <summary>A template outside the scene, built by build on a new root object.</summary>
	public static GameObject Prefab(string name, Action<GameObject> build)
	{
		GameObject go = new GameObject(name);
		build(go);
		Fill(go);
		return Host.MakePrefab(go);
	}

	/// <summary>
	/// Gives every public field still empty on the game's components under root what Unity's
	/// deserialization gives: a blank child object named after the field for an object reference,
	/// a blank asset, an empty array or list, an empty string, a new [Serializable] instance.
	/// </summary>
	public static void Fill(GameObject root)
	{
		foreach (GameObject g in Hierarchy(root).ToArray())
			foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>())
				if (b.GetType().Assembly != typeof(Host).Assembly || b.GetType().Namespace == null)
					FillFields(b, b.gameObject);
	}

	static System.Collections.Generic.IEnumerable<GameObject> Hierarchy(GameObject go)
	{
		yield return go;
		foreach (Transform c in go.transform)
			foreach (GameObject g in Hierarchy(c.gameObject)) yield return g;
	}

	public static void FillFields(object target, GameObject owner)
	{
		foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.IsInitOnly || f.IsNotSerialized) continue;
			object v = f.GetValue(target);
			if (v is UnityEngine.Object ? (UnityEngine.Object)v != null : v != null) continue;
			object blank = Blank(f.FieldType, f.Name, owner);
			if (blank != null) f.SetValue(target, blank);
		}
	}

	static object Blank(Type t, string name, GameObject owner)
	{
		if (t == typeof(string)) return "";
		if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
		if (typeof(IList).IsAssignableFrom(t) && t.IsGenericType) return Activator.CreateInstance(t);
		if (t == typeof(GameObject)) return Obj(name, owner);
		if (t == typeof(Transform)) return Obj(name, owner).transform;
		if (typeof(Component).IsAssignableFrom(t))
		{
			// The engine's own components get a blank holder; the game's scripts are wired by the builders.
			if (t.Namespace == null || !t.Namespace.StartsWith("UnityEngine") || t.IsAbstract || t == typeof(Component)) return null;
			return Obj(name, owner).AddComponent(t);
		}
		if (typeof(UnityEngine.Object).IsAssignableFrom(t) && !t.IsAbstract)
		{
			ConstructorInfo c = t.GetConstructor(Type.EmptyTypes);
			if (c == null) return null;
			UnityEngine.Object asset = (UnityEngine.Object)c.Invoke(null);
			asset.name = name;
			return asset;
		}
		if (t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(Type.EmptyTypes) != null)
		{
			object o = Activator.CreateInstance(t);
			FillFields(o, owner);
			return o;
		}
		return null;
	}
}

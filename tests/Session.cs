// One run of the program, in this process: a fresh data folder, the statics of the game, the
// stand-ins and the host as a new process has them, the log kept, scene 0 loaded.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Session : IDisposable
{
	public readonly List<string> Log = new List<string>();
	public readonly string DataFolder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

	public Session(Action<string> beforeStart = null)
	{
		Statics.Reset();
		Host.Log = Log.Add;
		Directory.CreateDirectory(DataFolder);
		if (beforeStart != null) beforeStart(DataFolder);
		Program.Start(DataFolder);
	}

	/// <summary>Runs typed commands as the example reads them; returns what they logged.</summary>
	public string Run(params string[] commands)
	{
		int from = Log.Count;
		foreach (string c in commands) Program.Run(c);
		return string.Join("\n", Log.Skip(from));
	}

	/// <summary>Starts the game and waits until the main menu is up.</summary>
	public Session ToMainMenu()
	{
		Run("wait 1");
		Assert.Equal("Main", Application.loadedLevelName);
		return this;
	}

	public GameObject Find(string name) { return GameObject.Find(name); }
	public T Get<T>(string name) where T : Component { return Find(name).GetComponent<T>(); }
	public T Any<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

	public void Dispose()
	{
		try { Directory.Delete(DataFolder, true); } catch (IOException) { }
	}
}

/// <summary>Puts every static field of the game, the stand-ins and the host back as a new process has it.</summary>
static class Statics
{
	static List<KeyValuePair<FieldInfo, object>> initial;
	static readonly Assembly[] assemblies = { typeof(Host).Assembly, typeof(GameController).Assembly, typeof(Program).Assembly };

	static IEnumerable<FieldInfo> Fields()
	{
		return assemblies.SelectMany(a => a.GetTypes()).Where(t => !t.ContainsGenericParameters)
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			.Where(f => !f.IsLiteral);
	}

	public static void Reset()
	{
		if (initial == null) { initial = Fields().Select(f => new KeyValuePair<FieldInfo, object>(f, f.GetValue(null))).ToList(); return; }
		// What the last run left in its world is gone, so stale references count as null.
		FieldInfo world = typeof(Host).GetField("world", BindingFlags.Static | BindingFlags.NonPublic);
		FieldInfo destroyed = typeof(UnityEngine.Object).GetField("destroyed", BindingFlags.Instance | BindingFlags.NonPublic);
		foreach (GameObject g in ((List<GameObject>)world.GetValue(null)).ToArray())
		{
			destroyed.SetValue(g, true);
			foreach (Component c in g.GetComponents<Component>()) destroyed.SetValue(c, true);
		}
		foreach (KeyValuePair<FieldInfo, object> p in initial)
			if (!p.Key.IsInitOnly) p.Key.SetValue(null, Fresh(p.Value));
			else if (p.Value != null && !(p.Value is string)) Renew(p.Value);
	}

	/// <summary>A read-only static keeps its object: a collection is emptied, one of ours gets a new one's fields.</summary>
	static void Renew(object v)
	{
		MethodInfo clear = v.GetType().GetMethod("Clear", Type.EmptyTypes);
		if (v is IEnumerable && clear != null) { clear.Invoke(v, null); return; }
		object fresh = Fresh(v);
		if (ReferenceEquals(fresh, v)) return;
		for (Type t = v.GetType(); t != null && t != typeof(object); t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				f.SetValue(v, f.GetValue(fresh));
	}

	static object Fresh(object v)
	{
		if (v == null) return null;
		Type t = v.GetType();
		bool ours = assemblies.Contains(t.Assembly) && !(v is UnityEngine.Object) && !t.IsValueType;
		if ((v is IEnumerable && !(v is string) && !t.IsArray) || ours)
		{
			ConstructorInfo c = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (c != null) return c.Invoke(null);
		}
		return v;
	}
}

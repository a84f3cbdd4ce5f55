// The start: does the Unity player's part. It holds the build's scene list, loads scene 0, runs
// frames and reads typed commands, one a line, from standard input (README lists them).
// Settings: --data DIR or GAME_DATA (where PlayerPrefs are kept), --ads-url URL or ADS_URL (what
// LoadXML downloads).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>The URL that LoadXML downloads, from the host's setting; null keeps the game's own.</summary>
	public static string AdsUrl;

	public static int Main(string[] args)
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		string data = Setting(args, "--data", "GAME_DATA");
		AdsUrl = Setting(args, "--ads-url", "ADS_URL");
		Start(data);
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
			Run(line);
		return 0;
	}

	static string Setting(string[] args, string flag, string env)
	{
		int i = Array.IndexOf(args, flag);
		return i >= 0 && i + 1 < args.Length ? args[i + 1] : Environment.GetEnvironmentVariable(env);
	}

	/// <summary>Registers the build's scene list and loads scene 0.</summary>
	public static void Start(string dataFolder)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		if (!string.IsNullOrEmpty(dataFolder)) Application.persistentDataPath = dataFolder;
		Host.Scenes.Clear();
		Host.Scenes.Add(new System.Collections.Generic.KeyValuePair<string, Action>("Loading", Scenes.Loading));
		Host.Scenes.Add(new System.Collections.Generic.KeyValuePair<string, Action>("Main", Scenes.Main));
		Host.Scenes.Add(new System.Collections.Generic.KeyValuePair<string, Action>("GamePlay", Scenes.GamePlay));
		Host.Scenes.Add(new System.Collections.Generic.KeyValuePair<string, Action>("LeaderBoard", Scenes.LeaderBoard));
		Host.Scenes.Add(new System.Collections.Generic.KeyValuePair<string, Action>("GamePlayZalrotro", Scenes.GamePlayZalrotro));
		Host.Aliases["MainMenuZalrotro"] = 1;
		Host.LoadScene("Loading");
	}

	/// <summary>Runs one typed command.</summary>
	public static void Run(string line)
	{
		string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		try
		{
			switch (w[0])
			{
				case "wait": Frames((int)Math.Round(float.Parse(w[1]) / Host.FrameTime)); break;
				case "frames": Frames(int.Parse(w[1])); break;
				// In ARG '_' stands for ' ', unless ARG is in double quotes ("back_to_main").
				case "press": Press(Name(w[1]), w[2], w.Length < 4 ? null : w[3][0] == '"' ? string.Join(" ", w.Skip(3)).Trim('"') : string.Join(" ", w.Skip(3)).Replace('_', ' ')); break;
				case "key": Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); Frames(1); break;
				case "touch": Host.Touch(Find(w[1]), Find(w[2]), false); break;
				case "enter": Host.Touch(Find(w[1]), Find(w[2]), true); break;
				case "leave": Host.Leave(Find(w[1]), Find(w[2])); break;
				case "axis": Input.SetAxis("Horizontal", float.Parse(w[1])); Input.SetAxis("Vertical", float.Parse(w[2])); break;
				case "show": Show(Find(w[1])); break;
				case "pref": Debug.Log("pref " + w[1] + " = " + PlayerPrefs.GetString(w[1], "(none)")); break;
				case "ad": UnityEngine.Advertisements.Advertisement.NextResult = (UnityEngine.Advertisements.ShowResult)Enum.Parse(typeof(UnityEngine.Advertisements.ShowResult), w[1], true); break;
				case "quit": Host.QuitRequested = true; break;
				default: Debug.Log("unknown command: " + w[0]); break;
			}
		}
		catch (Exception e) when (!(e is OutOfMemoryException))
		{
			Debug.Log("command failed: " + line + " (" + (e.InnerException ?? e).Message + ")");
		}
	}

	/// <summary>Object names with spaces are typed with '_' where no object has the typed name.</summary>
	static string Name(string typed)
	{
		if (GameObject.Find(typed) != null) return typed;
		return UnityEngine.Object.FindObjectsOfType<GameObject>().Select(g => g.name).FirstOrDefault(n => n.Replace(' ', '_') == typed) ?? typed.Replace('_', ' ');
	}

	static GameObject Find(string typed)
	{
		GameObject go = GameObject.Find(Name(typed));
		if (go == null) throw new ArgumentException("no active object " + typed);
		return go;
	}

	public static void Frames(int n)
	{
		for (int i = 0; i < n && !Host.QuitRequested; i++) Host.RunFrame();
	}

	/// <summary>What a button, toggle or animation event wired in the scene does: calls method on a component of the object.</summary>
	static void Press(string name, string method, string arg)
	{
		GameObject go = Find(name);
		foreach (Component c in go.GetComponents<Component>())
		{
			MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
			if (m == null) continue;
			object[] args = arg == null ? null : new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
			object result = m.Invoke(c, args);
			if (result is System.Collections.IEnumerator) ((MonoBehaviour)c).StartCoroutine((System.Collections.IEnumerator)result);
			Frames(1);
			return;
		}
		Button b = go.GetComponent<Button>();
		Toggle t = go.GetComponent<Toggle>();
		if (method == "onClick" && b != null) b.onClick.Invoke();
		else if (method == "isOn" && t != null) t.isOn = bool.Parse(arg);
		else throw new ArgumentException(name + " has no method " + method);
		Frames(1);
	}

	static void Show(GameObject go)
	{
		Debug.Log("[" + go.name + "] " + (go.activeInHierarchy ? "active" : "inactive"));
		foreach (Component c in go.GetComponentsInChildren<Component>(true))
		{
			string what = c is Text ? "text \"" + ((Text)c).text + "\""
				: c is Image ? "fill " + ((Image)c).fillAmount.ToString("0.##") + (((Image)c).overrideSprite != null ? " sprite " + ((Image)c).overrideSprite.name : "")
				: c is Toggle ? "toggle " + (((Toggle)c).isOn ? "on" : "off")
				: c is CanvasGroup ? "alpha " + ((CanvasGroup)c).alpha.ToString("0.##")
				: c is Animator && ((Animator)c).parameters.Count > 0 ? "animator " + string.Join(", ", ((Animator)c).parameters.Select(p => p.Key + " " + p.Value))
				: null;
			if (what != null && c.gameObject.activeInHierarchy) Debug.Log("  " + c.name + ": " + what);
		}
	}
}

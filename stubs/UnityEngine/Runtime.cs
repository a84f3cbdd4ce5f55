// Stand-in for Unity's runtime services: Time, Debug, PlayerPrefs (a key-value file under
// persistentDataPath), Resources (TextAssets beside the build output), Application (scene loading
// through the host's scene list), Input (keys and axes that the host sets), Screen, WWW (a real HTTP
// GET), AsyncOperation, yield instructions and the inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime, time, timeScale = 1f, fixedDeltaTime = 0.02f;
		internal static float levelLoadTime;
		public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
		internal static void Advance(float dt)
		{
			deltaTime = dt * timeScale; time += deltaTime;
			// fixedDeltaTime is overwritten from timeScale on every Advance, so a value the game
			// assigns does not last; in Unity it keeps the value set and does not follow
			// timeScale.
			fixedDeltaTime = 0.02f * timeScale;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Log(message == null ? "Null" : message.ToString()); }
		/// <summary>
		/// Warnings and errors go out exactly like Log, with no severity mark, unlike Unity's
		/// console.
		/// </summary>
		public static void LogWarning(object message) { Log(message); }
		public static void LogError(object message) { Log(message); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }
		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, string>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
					}
				return values;
			}
		}
		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
		static string Unescape(string s) { return s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\"); }
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, Values.Select(p => Escape(p.Key) + "\t" + Escape(p.Value)));
		}
		static void Set(string key, string value) { Values[key] = value; Save(); }
		/// <summary>
		/// Every value is kept as text, so a key set with one type can be read with another when
		/// the text parses, such as GetFloat after SetInt or GetString after any setter; Unity
		/// returns the default on a type mismatch.
		/// </summary>
		static string Get(string key) { string v; return Values.TryGetValue(key, out v) ? v : null; }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int def) { int v; return int.TryParse(Get(key), out v) ? v : def; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float def)
		{ float v; return float.TryParse(Get(key), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v) ? v : def; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string def) { return Get(key) ?? def; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			return file == null ? null : new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
		}
	}

	public static class Application
	{
		/// <summary>Where PlayerPrefs and the game's files are kept; the host sets it.</summary>
		public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "game-data");
		public static string dataPath { get { return Path.Combine(AppContext.BaseDirectory, "Assets"); } }
		public static string productName = "Game";
		public static string bundleIdentifier = "com.game.app";
		public static int loadedLevel { get { return Host.loadedLevel; } }
		public static string loadedLevelName { get { return Host.loadedLevelName; } }
		public static void LoadLevel(int index) { Host.RequestLoad(Host.Scenes[index].Key); }
		public static void LoadLevel(string name) { Host.SceneIndex(name); Host.RequestLoad(name); }
		public static AsyncOperation LoadLevelAsync(int index) { return Host.RequestLoadAsync(Host.Scenes[index].Key); }
		public static AsyncOperation LoadLevelAsync(string name) { return Host.RequestLoadAsync(name); }
		/// <summary>
		/// Only logs the address, whereas Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
		public static void Quit() { Debug.Log("Application.Quit"); Host.QuitRequested = true; }
	}

	public enum KeyCode { None, Escape, Space, Return, Backspace }

	public static class Input
	{
		static HashSet<KeyCode> up = new HashSet<KeyCode>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		/// <summary>The key comes up in the frame that runs next.</summary>
		public static void Press(KeyCode key) { up.Add(key); }
		public static void SetAxis(string name, float value) { axes[name] = value; }
		internal static void EndFrame() { up.Clear(); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		/// <summary>
		/// An axis never set reads 0 here, whereas Unity throws for an axis name that is not set up
		/// in the input settings.
		/// </summary>
		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0f; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed values the host can overwrite; Unity reports the actual window size.
		/// </summary>
		public static int width = 1280, height = 720;
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public class AsyncOperation : YieldInstruction
	{
		internal string scene;
		public bool isDone;
		public float progress;
	}

	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<string> task;
		public string url;
		public WWW(string url)
		{
			this.url = url;
			task = client.GetStringAsync(url);
		}
		public bool isDone { get { return task.IsCompleted; } }
		public string text { get { return task.Status == TaskStatus.RanToCompletion ? task.Result : ""; } }
		public string error
		{
			get
			{
				if (!task.IsCompleted) return null;
				return task.IsFaulted ? task.Exception.GetBaseException().Message : task.IsCanceled ? "Request timed out" : null;
			}
		}
		public string data { get { return text; } }
	}

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.All)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
	[AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	[AttributeUsage(AttributeTargets.Field)] public class TextAreaAttribute : Attribute { }
}

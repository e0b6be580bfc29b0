// Stand-in for the engine's runtime services: Time, Input, PlayerPrefs (kept in a file),
// Application, Debug, Resources (what the host registered), Screen and Handheld.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float smoothDeltaTime { get; private set; }
		public static float unscaledDeltaTime => deltaTime;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		/// <summary>
		/// Advance adds the host's dt to time and deltaTime without multiplying by this value.
		/// Setting it to 0 therefore pauses nothing here, unlike in Unity.
		/// </summary>
		public static float timeScale { get; set; } = 1;
		public static int frameCount { get; private set; }
		/// <summary>
		/// This and timeSinceLevelLoad both return the time summed by Advance. Unity measures this
		/// one in wall-clock seconds and restarts the other at each scene load.
		/// </summary>
		public static float realtimeSinceStartup => time;
		public static float timeSinceLevelLoad => time;
		internal static void Reset() { time = 0; deltaTime = 0; smoothDeltaTime = 0; frameCount = 0; }
		internal static void Advance(float dt)
		{
			time += dt; deltaTime = dt; frameCount++;
			smoothDeltaTime = frameCount == 1 ? dt : smoothDeltaTime + (dt - smoothDeltaTime) * 0.2f;
		}
	}

	public enum KeyCode { None, Space, Escape, Return, LeftArrow, RightArrow, UpArrow, DownArrow, A, D, W, S }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
		public int fingerId;
	}

	/// <summary>Holds the keys, buttons and axes that the host sets; no touches, no mouse.</summary>
	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
		static readonly HashSet<string> pendingDown = new HashSet<string>(), pendingUp = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static void Reset() { held.Clear(); down.Clear(); up.Clear(); pendingDown.Clear(); pendingUp.Clear(); axes.Clear(); }
		/// <summary>The host holds or releases a key (a KeyCode name) or a button (any other name).</summary>
		public static void Set(string name, bool pressed)
		{
			if (pressed && held.Add(name)) pendingDown.Add(name);
			if (!pressed && held.Remove(name)) pendingUp.Add(name);
		}
		public static void SetAxis(string name, float value) { axes[name] = value; }
		internal static void BeginFrame()
		{
			down.Clear(); up.Clear();
			down.UnionWith(pendingDown); up.UnionWith(pendingUp);
			pendingDown.Clear(); pendingUp.Clear();
		}
		public static bool GetKey(KeyCode k) => held.Contains(k.ToString());
		public static bool GetKeyDown(KeyCode k) => down.Contains(k.ToString());
		public static bool GetKeyUp(KeyCode k) => up.Contains(k.ToString());
		public static bool GetButton(string b) => held.Contains(b);
		public static bool GetButtonDown(string b) => down.Contains(b);
		public static bool GetButtonUp(string b) => up.Contains(b);
		/// <summary>
		/// A name the host never set gives 0 here, and GetButton gives false for it. Unity instead
		/// throws an ArgumentException for an axis or button not defined in its input settings.
		/// </summary>
		public static float GetAxis(string a) => axes.TryGetValue(a, out float v) ? v : 0;
		public static int touchCount => 0;
		public static Touch[] touches => new Touch[0];
		public static Touch GetTouch(int i) => touches[i];
		public static Vector3 mousePosition => Vector3.zero;
		public static bool GetMouseButton(int b) => false;
		public static bool GetMouseButtonDown(int b) => false;
		public static bool GetMouseButtonUp(int b) => false;
	}

	/// <summary>Settings kept in PlayerPrefs.json under Application.persistentDataPath.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> data;
		static string File => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
		static Dictionary<string, JsonElement> Data
		{
			get
			{
				if (data == null)
				{
					try { data = System.IO.File.Exists(File) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(System.IO.File.ReadAllText(File)) : null; }
					catch (Exception e) { Debug.LogWarning("PlayerPrefs file unreadable: " + e.Message); }
					data ??= new Dictionary<string, JsonElement>();
				}
				return data;
			}
		}
		internal static void Reload() { data = null; }
		/// <summary>
		/// Each setter, DeleteKey and DeleteAll writes the whole file at once through Save. Unity
		/// keeps such changes in memory until Save is called or the application quits.
		/// </summary>
		static void Put(string key, object value) { Data[key] = JsonSerializer.SerializeToElement(value); Save(); }
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			System.IO.File.WriteAllText(File, JsonSerializer.Serialize(Data, new JsonSerializerOptions { WriteIndented = true }));
		}
		public static void SetInt(string key, int value) => Put(key, value);
		public static void SetFloat(string key, float value) => Put(key, new FloatBox(value));
		public static void SetString(string key, string value) => Put(key, value);
		// Ints are stored as numbers, floats as {"f": value}, strings as strings, so each type reads back as itself only.
		class FloatBox { public float f { get; set; } public FloatBox(float v) { f = v; } }
		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int def) => Data.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number ? e.GetInt32() : def;
		public static float GetFloat(string key) => GetFloat(key, 0);
		public static float GetFloat(string key, float def) => Data.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Object && e.TryGetProperty("f", out JsonElement f) ? f.GetSingle() : def;
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string def) => Data.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.String ? e.GetString() : def;
		public static bool HasKey(string key) => Data.ContainsKey(key);
		public static void DeleteKey(string key) { if (Data.Remove(key)) Save(); }
		public static void DeleteAll() { Data.Clear(); Save(); }
		/// <summary>Every key with its value as text, for the host's prefs command.</summary>
		public static IEnumerable<KeyValuePair<string, string>> All() =>
			Data.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => new KeyValuePair<string, string>(p.Key,
				p.Value.ValueKind == JsonValueKind.Object ? p.Value.GetProperty("f").GetSingle().ToString(System.Globalization.CultureInfo.InvariantCulture) : p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString() : p.Value.ToString()));
	}

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer, WindowsPlayer }

	public static class Application
	{
		static string dataPath;
		/// <summary>The folder named by GAME_DATA_PATH, else PlayerData under the current folder.</summary>
		public static string persistentDataPath
		{
			get => dataPath ??= Environment.GetEnvironmentVariable("GAME_DATA_PATH") is string s && s != "" ? Path.GetFullPath(s) : Path.GetFullPath("PlayerData");
		}
		/// <summary>The host or a test points the data folder elsewhere.</summary>
		public static void SetDataPath(string path) { dataPath = Path.GetFullPath(path); PlayerPrefs.Reload(); }
		public static bool isMobilePlatform => false;
		public static bool isEditor => false;
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
		public static int targetFrameRate { get; set; } = -1;
		public static string version => "1.0";
		public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
		public static void Quit() { Debug.Log("Application.Quit"); Engine.QuitRequested = true; }
	}

	public static class Debug
	{
		/// <summary>Where lines go besides Engine.Log; the host prints them.</summary>
		public static Action<string> Output = Console.WriteLine;
		public static bool isDebugBuild => false;
		static void Write(string s) { Engine.Log.Add(s); Output?.Invoke(s); }
		public static void Log(object m) => Write(m?.ToString() ?? "Null");
		public static void Log(object m, Object context) => Log(m);
		public static void LogWarning(object m) => Write("Warning: " + m);
		public static void LogError(object m) => Write("Error: " + m);
		public static void LogException(Exception e) => Write("Exception: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
	}

	/// <summary>Returns what the host registered under each path (prefabs, placeholder sprites, clips).</summary>
	public static class Resources
	{
		static readonly Dictionary<string, List<Object>> assets = new Dictionary<string, List<Object>>();
		internal static void Clear() => assets.Clear();
		public static void Register(string path, Object asset)
		{
			if (!assets.TryGetValue(path, out List<Object> list)) assets[path] = list = new List<Object>();
			list.Add(asset);
		}
		public static Object Load(string path) => Load(path, typeof(Object));
		public static Object Load(string path, Type t) => assets.TryGetValue(path, out List<Object> l) ? l.FirstOrDefault(t.IsInstanceOfType) : null;
		public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
		public static T[] LoadAll<T>(string path) where T : Object =>
			assets.Where(p => p.Key == path || p.Key.StartsWith(path + "/")).SelectMany(p => p.Value).OfType<T>().ToArray();
	}

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
	}

	public static class Handheld
	{
		public static void Vibrate() => Debug.Log("Handheld.Vibrate");
	}
}

// Stand-in for Unity's runtime services: Time, Input, Application, Screen, PlayerPrefs, Resources, Debug and their enums.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float unscaledTime { get; internal set; }
		public static float smoothDeltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;

		internal static void Advance(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
			unscaledTime += dt;
			realtimeSinceStartup += dt;
			smoothDeltaTime = frameCount == 1 ? deltaTime : smoothDeltaTime + (deltaTime - smoothDeltaTime) * 0.2f;
		}

		internal static void Reset()
		{
			time = deltaTime = unscaledDeltaTime = unscaledTime = smoothDeltaTime = realtimeSinceStartup = 0f;
			frameCount = 0;
			timeScale = 1f;
		}
	}

	public static class Input
	{
		public static bool multiTouchEnabled = true;
		/// <summary>
		/// Always 0, so touch handling never runs here, whereas Unity counts the fingers on the
		/// screen.
		/// </summary>
		public static int touchCount { get { return 0; } }
		public static Vector3 mousePosition { get { return EngineHost.s_mousePos; } }
		/// <summary>
		/// Only the left button (0) is tracked: buttons 1 and 2 always give false, unlike Unity.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && EngineHost.s_mouse; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && EngineHost.s_mouse && !EngineHost.s_mousePrev; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !EngineHost.s_mouse && EngineHost.s_mousePrev; }
		public static bool GetKey(KeyCode key) { return EngineHost.s_keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return EngineHost.s_keys.Contains(key) && !EngineHost.s_keysPrev.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !EngineHost.s_keys.Contains(key) && EngineHost.s_keysPrev.Contains(key); }
		public static bool anyKey { get { return EngineHost.s_keys.Count > 0 || EngineHost.s_mouse; } }
		/// <summary>
		/// True on every frame a key is held, not only on the frame of the press as in Unity; only
		/// the mouse part checks for a new press.
		/// </summary>
		public static bool anyKeyDown { get { return EngineHost.s_keys.Count > 0 || GetMouseButtonDown(0); } }

		public static float GetAxis(string axis)
		{
			switch (axis)
			{
				case "Mouse X": return EngineHost.s_mouseDelta.x * 0.1f;
				case "Mouse Y": return EngineHost.s_mouseDelta.y * 0.1f;
				case "Horizontal": return Pair(KeyCode.RightArrow, KeyCode.D) - Pair(KeyCode.LeftArrow, KeyCode.A);
				case "Vertical": return Pair(KeyCode.UpArrow, KeyCode.W) - Pair(KeyCode.DownArrow, KeyCode.S);
			}
			// An axis name not listed gives 0 here, while Unity throws an ArgumentException for an
			// axis that is not set up.
			return 0f;
		}
		/// <summary>
		/// The keyboard axes of GetAxis already jump straight between -1, 0 and 1, with none of the
		/// smoothing Unity gives GetAxis.
		/// </summary>
		public static float GetAxisRaw(string axis) { return GetAxis(axis); }
		static float Pair(KeyCode a, KeyCode b) { return GetKey(a) || GetKey(b) ? 1f : 0f; }
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127, UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
		Menu = 319, Mouse0 = 323, Mouse1, Mouse2
	}

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese,
		Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian,
		Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
		Ukrainian, Vietnamese, Unknown
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5,
		WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13
	}

	public static class Application
	{
		public static bool runInBackground;
		public static int targetFrameRate = -1;
		/// <summary>
		/// isEditor, isPlaying and platform are fixed answers: never the editor, always playing,
		/// always Android, whatever runs the code.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static SystemLanguage systemLanguage { get { return EngineHost.Language; } }
		public static string loadedLevelName { get { return EngineHost.LoadedScene; } }
		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }
		public static string persistentDataPath { get { return System.IO.Path.Combine(dataPath, "persistent"); } }
		public static void LoadLevel(string name) { EngineHost.RequestLoad(name); }
		public static AsyncOperation LoadLevelAsync(string name) { EngineHost.RequestLoad(name); return new AsyncOperation(); }
		public static void OpenURL(string url) { EngineHost.LastURL = url; EngineHost.Output("open url: " + url); }
		public static void Quit() { EngineHost.QuitRequested = true; EngineHost.Output("quit"); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720, while Unity reports the real screen or window size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class QualitySettings
	{
		public static int vSyncCount = 1;
	}

	// Kept in the file of GAME_PREFS_FILE (default: the user's data folder), written at each change and
	// read at each start, so that they reach the next start as on the device.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> s_values = new Dictionary<string, object>();
		static string s_file;
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return s_values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { object v; return s_values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return s_values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { s_values[key] = value; Save(); }
		public static void SetFloat(string key, float value) { s_values[key] = value; Save(); }
		public static void SetString(string key, string value) { s_values[key] = value; Save(); }
		public static bool HasKey(string key) { return s_values.ContainsKey(key); }
		public static void DeleteKey(string key) { s_values.Remove(key); Save(); }
		public static void DeleteAll() { s_values.Clear(); Save(); }

		public static void Save()
		{
			List<string[]> rows = new List<string[]>();
			foreach (KeyValuePair<string, object> kv in s_values)
				rows.Add(new string[] { kv.Value is int ? "i" : kv.Value is float ? "f" : "s", kv.Key, Convert.ToString(kv.Value, CultureInfo.InvariantCulture) });
			Directory.CreateDirectory(Path.GetDirectoryName(s_file));
			File.WriteAllText(s_file, JsonSerializer.Serialize(rows));
		}

		internal static void Load()
		{
			s_file = Environment.GetEnvironmentVariable("GAME_PREFS_FILE");
			if (string.IsNullOrEmpty(s_file))
				s_file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "game-scripts", "PlayerPrefs.json");
			s_file = Path.GetFullPath(s_file);
			s_values.Clear();
			if (!File.Exists(s_file)) return;
			foreach (string[] r in JsonSerializer.Deserialize<List<string[]>>(File.ReadAllText(s_file)))
				s_values[r[1]] = r[0] == "i" ? int.Parse(r[2], CultureInfo.InvariantCulture) : r[0] == "f" ? float.Parse(r[2], CultureInfo.InvariantCulture) : (object)r[2];
		}
	}

	public static class Resources
	{
		// No assets here: every load gives a blank placeholder of that name.
		public static Object Load(string path) { return Load(path, typeof(AudioClip)); }
		public static Object Load(string path, Type type)
		{
			Object o = type == typeof(GameObject) ? EngineHost.CreatePrefab(path) : (Object)Activator.CreateInstance(type, true);
			o.name = path;
			return o;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { EngineHost.Output("log: " + message); }
		/// <summary>
		/// Warnings and errors print like plain logs under the same "log: " prefix, where Unity
		/// tags them by type; LogException prints only the message, without Unity's stack trace.
		/// </summary>
		public static void LogWarning(object message) { Log(message); }
		public static void LogError(object message) { Log(message); }
		public static void LogException(Exception e) { Log(e.Message); }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum Space { World, Self }

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent(Type t) { } }
	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }
}

// Stand-in for the Unity engine's platform services (time, input, application, screen, log,
// saved preferences): the host sets what a phone would, and reads what the game asks of it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		public static float deltaTime = 1f / 30f;
		public static float timeScale = 1f;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Return, Escape, Space, UpArrow, LeftArrow, RightArrow }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
		private static readonly List<Touch> touchList = new List<Touch>();
		public static Vector3 acceleration;

		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
		public static bool anyKeyDown => held.Except(before).Any();
		public static Touch[] touches => touchList.ToArray();
		public static int touchCount => touchList.Count;
		public static Touch GetTouch(int index) => touchList[index];

		// The host's side: a key or the one finger for the next frame.
		public static void SetKey(KeyCode key, bool down)
		{
			if (down)
				held.Add(key);
			else
				held.Remove(key);
		}

		public static void SetTouch(TouchPhase phase, Vector2 position)
		{
			touchList.Clear();
			touchList.Add(new Touch { phase = phase, position = position });
		}

		// After a frame a finger that began or moved stays still, and one that ended is gone.
		internal static void EndFrame()
		{
			before.Clear();
			before.UnionWith(held);
			for (int i = touchList.Count - 1; i >= 0; i--)
				if (touchList[i].phase == TouchPhase.Ended || touchList[i].phase == TouchPhase.Canceled)
					touchList.RemoveAt(i);
				else
					touchList[i] = new Touch { phase = TouchPhase.Stationary, position = touchList[i].position };
			GUI.pressed = null;
		}
	}

	public enum RuntimePlatform { WindowsPlayer, Android }

	public enum SystemLanguage { English, Chinese }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static string dataPath = AppContext.BaseDirectory.TrimEnd('/', '\\');
		public static string persistentDataPath = dataPath;
		public static int loadedLevel = -1;
		public static bool quitCalled;

		// The level is loaded at the end of the frame.
		public static void LoadLevel(int index) => Engine.pendingLevel = index;

		public static void Quit() => quitCalled = true;

		public static void OpenURL(string url) => System.Console.WriteLine("OpenURL: " + url);
	}

	public static class Screen
	{
		public static int width = 480;
		public static int height = 800;
	}

	public static class Debug
	{
		public static void Log(object message) => System.Console.WriteLine(message);
		public static void LogWarning(object message) => System.Console.WriteLine("Warning: " + message);
		public static void LogError(object message) => System.Console.Error.WriteLine("Error: " + message);
	}

	// Kept in memory, and in the plain text file that the host names so that they last between runs.
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		private static string file;

		public static void UseFile(string path)
		{
			file = path;
			values.Clear();
			if (File.Exists(path))
				foreach (string[] f in File.ReadAllLines(path).Select(l => l.Split('\t')))
					values[f[0]] = f[1] == "i" ? int.Parse(f[2]) : f[2];
		}

		public static bool HasKey(string key) => values.ContainsKey(key);
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value);

		public static void DeleteKey(string key)
		{
			values.Remove(key);
			Save();
		}

		public static void DeleteAll()
		{
			values.Clear();
			Save();
		}

		private static void Set(string key, object value)
		{
			values[key] = value;
			Save();
		}

		private static void Save()
		{
			if (file != null)
				File.WriteAllLines(file, values.Select(p => p.Key + "\t" + (p.Value is int ? "i" : "s") + "\t" + p.Value));
		}
	}
}

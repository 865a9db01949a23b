// Stand-in for the Unity engine (UnityEngine): the static services the game's scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get { return Host.scene; } }
		public static string persistentDataPath { get { Directory.CreateDirectory(Host.dataPath); return Host.dataPath; } }
		public static void LoadLevel(string name) { Host.pendingScene = name; }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation { scene = name };
			Host.loading.Add(op);
			return op;
		}
		public static void Quit() { Host.quit = true; }
	}

	// Progress rises to 0.9 over some frames; then the operation is done and the scene switches.
	public class AsyncOperation
	{
		internal string scene;
		public float progress;
		public bool isDone;
	}

	// Kept in a file in persistentDataPath, written on every change, so the values last between runs.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string SavePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

		internal static Dictionary<string, string> All
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(SavePath))
						foreach (string line in File.ReadAllLines(SavePath))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
						}
				}
				return values;
			}
		}
		internal static void Forget() { values = null; }

		public static int GetInt(string key) { int v; string s; return All.TryGetValue(key, out s) && int.TryParse(s, out v) ? v : 0; }
		public static float GetFloat(string key)
		{
			float v; string s;
			return All.TryGetValue(key, out s) && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0;
		}
		public static string GetString(string key) { string s; return All.TryGetValue(key, out s) ? s : ""; }
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, value); }
		static void Set(string key, string value) { All[key] = value; Save(); }
		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in All) lines.Add(kv.Key + "\t" + kv.Value);
			File.WriteAllLines(SavePath, lines);
		}
	}

	public static class Random
	{
		static System.Random rng = new System.Random();
		public static void InitState(int seed) { rng = new System.Random(seed); }
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		/// <summary>
		/// NextDouble stays below one, so max is never returned, while Unity's float Range can
		/// return max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Out.WriteLine(message); }
	}

	public enum KeyCode { Mouse0, Escape }

	public static class Input
	{
		public static bool GetKey(KeyCode key) { return key == KeyCode.Mouse0 && Host.mouseHeld; }
		public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && Host.backKey; }
	}

	public static class Time
	{
		public const float step = 1f / 60;
		/// <summary>
		/// Each frame counts as one sixtieth of a second, whatever real time passes, while Unity
		/// measures the actual duration of each frame.
		/// </summary>
		public static float deltaTime { get { return step; } }
	}

	public static class SystemInfo
	{
		/// <summary>
		/// This gives the memory the .NET runtime reports as available, which can be a limit below
		/// the device RAM that Unity reports.
		/// </summary>
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
	}
}

// Stand-in for the Unity engine: application, time, screen, mouse input, log, saved preferences and resources.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "Assets", "StreamingAssets"); } }
		public static void LoadLevel(string name) { Debug.Log("LoadLevel " + name); Engine.pendingLevel = name; }
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
		public static void Quit() { Debug.Log("Quit"); Engine.Quitted = true; }
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at a thirtieth of a second in this stub, unlike Unity, where it is the measured
		/// length of the last frame.
		/// </summary>
		public const float deltaTime = 1f / 30f;
	}

	public static class Screen
	{
		/// <summary>
		/// These are fixed sizes in this stub, unlike Unity, which reports the real screen or
		/// window size.
		/// </summary>
		public const int width = 640;
		public const int height = 1136;
	}

	// the mouse, in pixels with y up, as the host moves it
	public static class Input
	{
		internal static bool held, down, up;
		public static Vector3 mousePosition { get; internal set; }
		/// <summary>
		/// Only button 0 can read as pressed in this stub, while Unity also reports the right and
		/// middle buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Write(message + ""); }
		public static void LogError(object message) { Engine.Write("Error: " + message); }
	}

	// kept in a file in the data folder, written on Save
	public static class PlayerPrefs
	{
		static Dictionary<string, string> prefs;
		static string File_ { get { return Path.Combine(Engine.DataFolder, "prefs"); } }

		static Dictionary<string, string> Prefs
		{
			get
			{
				if (prefs != null) return prefs;
				prefs = new Dictionary<string, string>();
				if (File.Exists(File_))
					foreach (string line in File.ReadAllLines(File_))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) prefs[line.Substring(0, tab)] = line.Substring(tab + 1);
					}
				return prefs;
			}
		}

		internal static void Forget() { prefs = null; }

		public static int GetInt(string key, int defaultValue = 0)
		{
			string v; int i;
			return Prefs.TryGetValue(key, out v) && int.TryParse(v, out i) ? i : defaultValue;
		}
		public static string GetString(string key, string defaultValue = "")
		{
			string v;
			return Prefs.TryGetValue(key, out v) ? v : defaultValue;
		}
		public static void SetInt(string key, int value) { Prefs[key] = value.ToString(); }
		public static void SetString(string key, string value) { Prefs[key] = value; }
		public static void Save()
		{
			Directory.CreateDirectory(Engine.DataFolder);
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in Prefs) lines.Add(kv.Key + "\t" + kv.Value);
			File.WriteAllLines(File_, lines);
		}
	}

	// prefabs come from the host; sounds and pictures from Assets/Resources beside the game
	public static class Resources
	{
		public static Object Load(string path)
		{
			GameObject prefab;
			return Engine.prefabs.TryGetValue(path, out prefab) ? prefab : null;
		}

		public static Object Load(string path, Type type)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", path);
			if (type == typeof(AudioClip))
				return File.Exists(file + ".wav") ? new AudioClip { name = Path.GetFileName(path) } : null;
			if (type == typeof(Texture2D) || type == typeof(Sprite))
			{
				if (!File.Exists(file + ".png")) return null;
				Texture2D tex = new Texture2D(0, 0) { name = Path.GetFileName(path) };
				tex.LoadImage(File.ReadAllBytes(file + ".png"));
				if (type == typeof(Texture2D)) return tex;
				return Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), Vector2.zero, 100);
			}
			return Load(path);
		}

		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		/// <summary>
		/// Does nothing in this stub, unlike Unity, which frees unused assets.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}
}

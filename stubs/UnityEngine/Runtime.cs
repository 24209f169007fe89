// Stand-in for the game engine's runtime services (UnityEngine: Time, Input, Screen, Application,
// SystemInfo, PlayerPrefs, Debug, Resources). Time advances by frames, never by the wall clock.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public enum KeyCode { C = 99 }

	/// <summary>Input state for the current frame, set by the host.</summary>
	public static class Input
	{
		static readonly List<Touch> current = new List<Touch>();
		static readonly HashSet<string> keys = new HashSet<string>();

		public static int touchCount { get { return current.Count; } }
		public static Touch GetTouch(int index) { return current[index]; }
		public static bool GetKeyDown(string name) { return keys.Contains(name.ToLowerInvariant()); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(key.ToString()); }

		/// <summary>Finger 0 goes down, moves (when already down) or lifts (phase Ended).</summary>
		public static void SetTouch(Vector2 position, TouchPhase phase)
		{
			Touch t = current.Count > 0 ? current[0] : new Touch();
			t.deltaPosition = current.Count > 0 ? position - t.position : Vector2.zero;
			t.position = position;
			t.phase = phase;
			current.Clear();
			current.Add(t);
		}
		public static void PressKey(string name) { keys.Add(name.ToLowerInvariant()); }

		internal static void EndFrame()
		{
			keys.Clear();
			current.RemoveAll(t => t.phase == TouchPhase.Ended);
			for (int i = 0; i < current.Count; i++)
			{
				Touch t = current[i];
				t.phase = TouchPhase.Stationary;
				t.deltaPosition = Vector2.zero;
				current[i] = t;
			}
		}
	}

	public static class Screen
	{
		static int[] Size()
		{
			// The size comes from the UNITY_SCREEN variable, as widthxheight, or is fixed at
			// 1136x640, whereas Unity reports the real window or display size.
			string s = Environment.GetEnvironmentVariable("UNITY_SCREEN") ?? "1136x640";
			return s.Split('x').Select(int.Parse).ToArray();
		}
		public static int width { get { return Size()[0]; } }
		public static int height { get { return Size()[1]; } }
	}

	public enum SystemLanguage { English, French, Other }

	public static class Application
	{
		public static int targetFrameRate = -1;

		public static SystemLanguage systemLanguage
		{
			get
			{
				switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
				{
					case "en": return SystemLanguage.English;
					case "fr": return SystemLanguage.French;
					default: return SystemLanguage.Other;
				}
			}
		}

		/// <summary>Loads at the end of the frame; an unregistered name is an error, as in the engine.</summary>
		public static void LoadLevel(string name)
		{
			if (Player.HasScene(name)) Player.pendingLevel = name;
			else Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
		}

		/// <summary>
		/// The address is only printed, while Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
	}

	public static class SystemInfo
	{
		public static string operatingSystem { get { return Environment.GetEnvironmentVariable("UNITY_OPERATING_SYSTEM") ?? RuntimeInformation.OSDescription; } }
	}

	/// <summary>Saved in a JSON file: UNITY_PLAYERPREFS, else ~/.unity-playerprefs.json; written on every change.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> values;

		/// <summary>The file that holds the saved data (other stand-ins keep their records beside it).</summary>
		public static string FilePath
		{
			get
			{
				return Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS")
					?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".unity-playerprefs.json");
			}
		}

		static Dictionary<string, JsonElement> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(FilePath) && new FileInfo(FilePath).Length > 0
						? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
						: new Dictionary<string, JsonElement>();
				return values;
			}
		}

		static void Set(string key, object value)
		{
			Values[key] = JsonSerializer.SerializeToElement(value);
			Save();
		}

		public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Values)); }

		public static int GetInt(string key, int defaultValue = 0)
		{
			JsonElement e;
			int v;
			return Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out v) ? v : defaultValue;
		}
		public static float GetFloat(string key, float defaultValue = 0)
		{
			JsonElement e;
			return Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number ? e.GetSingle() : defaultValue;
		}
		public static string GetString(string key, string defaultValue = "")
		{
			JsonElement e;
			return Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
		}
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		/// <summary>
		/// Nothing is drawn, unlike Unity, which shows the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		/// <summary>Reads Resources/&lt;path&gt;.xml or .txt beside the build.</summary>
		public static Object Load(string path, Type type)
		{
			// Only .xml or .txt files are read, always as a TextAsset whatever type is asked for;
			// Unity loads any asset kind and returns only one of the requested type.
			foreach (string ext in new[] { ".xml", ".txt" })
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
				if (File.Exists(file)) return new TextAsset { name = path, text = File.ReadAllText(file) };
			}
			return null;
		}
	}
}

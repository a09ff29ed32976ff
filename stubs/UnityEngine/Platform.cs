// Stand-in for Unity (UnityEngine): input, time, saved preferences, the application, the screen
// and the console. The host (a test or the example) sets the input fields as a device would.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None = 0, A = 97 }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		// Set by the host: what the device reports this frame.
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;
		public static Vector3 mousePosition;
		public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
		public static readonly HashSet<string> buttonsHeld = new HashSet<string>();
		public static readonly HashSet<int> mouseButtonsHeld = new HashSet<int>();

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
		public static bool GetButton(string buttonName) { return buttonsHeld.Contains(buttonName); }
		public static bool GetMouseButton(int button) { return mouseButtonsHeld.Contains(button); }

		internal static void Clear()
		{
			touches = new Touch[0];
			acceleration = mousePosition = Vector3.zero;
			keysHeld.Clear(); buttonsHeld.Clear(); mouseButtonsHeld.Clear();
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Host.now; } }
		public static float fixedDeltaTime = 0.02f;
	}

	/// <summary>Kept in memory; an unset key gives the default argument, else 0, 0f or "".</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		static T Get<T>(string key, T defaultValue) { object v; return prefs.TryGetValue(key, out v) && v is T ? (T)v : defaultValue; }
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }
	}

	/// <summary>The loaded level is what the host says; LoadLevel only records the name.</summary>
	public static class Application
	{
		public static string loadedLevelName = "";
		public static int loadedLevel;
		/// <summary>The stand-in's record of the last address given to OpenURL.</summary>
		public static string openedURL;
		public static void LoadLevel(string name) { loadedLevelName = name; Debug.Log("LoadLevel: " + name); }
		public static void OpenURL(string url) { openedURL = url; }
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1, SystemSetting = -2;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine { }
}

// Stand-in for the Unity engine's runtime services: Time (scaled by timeScale), Debug and print
// (to standard error), Input (one finger and a flat device), Screen, PlayerPrefs (kept in a small
// text file in the current folder), Resources (blank placeholder sprites), WaitForSeconds and
// SceneManager (the load happens at the end of the frame).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		public static float time { get { return (float)now; } }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public class Logger
	{
		public bool logEnabled = true;

		public void Log(object message)
		{
			if (logEnabled) Console.Error.WriteLine(message ?? "Null");
		}

		public void Log(string tag, object message) { Log(tag + ": " + message); }
	}

	public static class Debug
	{
		public static readonly Logger unityLogger = new Logger();

		public static void Log(object message) { unityLogger.Log(message); }
		/// <summary>
		/// Warnings and errors print exactly as Log does, with no level marker, while Unity records
		/// them at their own levels.
		/// </summary>
		public static void LogWarning(object message) { unityLogger.Log(message); }
		public static void LogError(object message) { unityLogger.Log(message); }
	}

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		internal static Vector2? finger;
		public static Vector3 acceleration { get { return new Vector3(0f, 0f, -1f); } }
		public static int touchCount { get { return finger.HasValue ? 1 : 0; } }
		/// <summary>
		/// The index is ignored; with no finger down, finger.Value throws
		/// InvalidOperationException, where Unity reports the index as out of bounds.
		/// </summary>
		public static Touch GetTouch(int index) { return new Touch { position = finger.Value }; }
	}

	public struct Resolution
	{
		public int width, height, refreshRate;
		public override string ToString() { return width + " x " + height + " @ " + refreshRate + "Hz"; }
	}

	public static class Screen
	{
		public static int width { get { return 720; } }
		public static int height { get { return 1280; } }
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height, refreshRate = 60 }; } }
	}

	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		internal static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				return values ?? (values = File.Exists(FileName)
					? File.ReadAllLines(FileName).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1])
					: new Dictionary<string, string>());
			}
		}

		public static int GetInt(string key) { return Values.TryGetValue(key, out string v) ? int.Parse(v) : 0; }
		public static string GetString(string key) { return Values.TryGetValue(key, out string v) ? v : ""; }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }

		public static void DeleteAll()
		{
			Values.Clear();
			Set(null, null);
		}

		static void Set(string key, string value)
		{
			if (key != null) Values[key] = value.Replace('\t', ' ');
			File.WriteAllLines(FileName, Values.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public static class Resources
	{
		/// <summary>
		/// Any path gives a new sprite, never null, and the type argument is ignored, while Unity
		/// returns null when no asset is found at the path.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance) { return new Sprite { name = path }; }
	}

	public class Coroutine { }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) { Engine.RequestScene(sceneBuildIndex); }
	}
}

// Stand-in for Unity's engine (UnityEngine): application, player prefs, time, log, Android bridge,
// coroutine waits and attributes, only what the game and the example host call. Not Unity: URLs,
// quitting and Java calls are printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public static class Application
	{
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;

		// The scene is built anew by the host at the end of the frame.
		public static void LoadLevel(string name) { Player.pendingLevel = name; }

		public static void OpenURL(string url) { Console.WriteLine("[Application.OpenURL] " + url); }

		/// <summary>
		/// Here Quit only prints and sends OnApplicationQuit, and the host keeps reading lines; in
		/// Unity the player closes.
		/// </summary>
		public static void Quit()
		{
			Console.WriteLine("[Application.Quit]");
			Player.SendAll("OnApplicationQuit");
		}
	}

	// Kept in the file named by the PLAYERPREFS_FILE setting (default PlayerPrefs.txt).
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;

		static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt"; } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (loadedFrom != FilePath)
				{
					loadedFrom = FilePath;
					values = File.Exists(loadedFrom)
						? File.ReadAllLines(loadedFrom).Where(l => l.Contains('=')).ToDictionary(l => l.Split('=')[0], l => l.Substring(l.IndexOf('=') + 1))
						: new Dictionary<string, string>();
				}
				return values;
			}
		}

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			string v;
			return Values.TryGetValue(key, out v) && int.TryParse(v, out int i) ? i : defaultValue;
		}

		public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static void Save() { File.WriteAllText(FilePath, ToText()); }

		public static string ToText() { return string.Concat(Values.Select(p => p.Key + "=" + p.Value + "\n")); }
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// Each frame adds a fixed 1/60 times timeScale, so 0 adds nothing; Unity measures the real
		/// frame time.
		/// </summary>
		public static float deltaTime { get { return timeScale / 60f; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class AndroidJavaObject
	{
		protected readonly string className;
		public AndroidJavaObject(string className) { this.className = className; }
		public void Call(string methodName, params object[] args) { Console.WriteLine("[Java] " + className + "." + methodName + "()"); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public T CallStatic<T>(string methodName, params object[] args) where T : AndroidJavaObject
		{
			Console.WriteLine("[Java] " + className + "." + methodName + "()");
			return (T)new AndroidJavaObject(className + "." + methodName + "()");
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	public class ExecuteInEditMode : Attribute { }
	/// <summary>
	/// These attributes do nothing here; in Unity, RequireComponent makes AddComponent add the
	/// named component too.
	/// </summary>
	public class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }
}

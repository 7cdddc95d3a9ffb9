// Stand-in for Unity's static services (Time, Debug, Application, PlayerPrefs) and coroutine and
// attribute types: only what src/ and the start call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		public static float timeScale = 1;
		public static float time;

		/// <summary>One frame of the stand-in is one physics step.</summary>
		public static float fixedDeltaTime {
			get { return 0.02f; }
		}

		public static float deltaTime {
			// This is always 0.02 times timeScale, unlike Unity, whose deltaTime follows the real
			// time of each frame.
			get { return fixedDeltaTime * timeScale; }
		}

		public static float unscaledDeltaTime {
			get { return fixedDeltaTime; }
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) {
		}
	}

	public static class Application {
		public static string loadedLevelName;
		public static string openedURL;

		public static void OpenURL(string url) {
			openedURL = url;
			Debug.Log("open URL " + url);
		}

		public static void LoadLevel(string name) {
			// Only records and logs the name; Unity would replace the scene.
			loadedLevelName = name;
			Debug.Log("load level " + name);
		}

		public static void Quit() {
			// Sends OnApplicationQuit but does not end the process, unlike Unity's player.
			Host.Send("OnApplicationQuit");
		}
	}

	/// <summary>Key=value lines in a file in the working directory, written on each change.</summary>
	public static class PlayerPrefs {
		const string File = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values {
			get {
				if (values == null) {
					values = System.IO.File.Exists(File)
						? System.IO.File.ReadAllLines(File).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
						: new Dictionary<string, int>();
				}
				return values;
			}
		}

		public static bool HasKey(string key) {
			return Values.ContainsKey(key);
		}

		public static int GetInt(string key) {
			return Values.TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value) {
			Values[key] = value;
			Save();
		}

		public static void DeleteAll() {
			Values.Clear();
			Save();
		}

		static void Save() {
			System.IO.File.WriteAllLines(File, Values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public RequireComponent(Type type) {
		}
	}
}

// Stand-in for the Unity engine: immediate-mode GUI that keeps what was drawn, the screen, time, random
// numbers, the log, PlayerPrefs in a file, the application and coroutine waits.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	/// <summary>Keeps what the last frame drew: label texts, [button] captions or texture names and
	/// &lt;drawn texture&gt; names. A button is true in the frame in which the host clicks its name.</summary>
	public static class GUI {
		public static GUISkin skin;
		/// <summary>The button the host clicks in the next frame.</summary>
		public static string click;
		public static readonly List<string> screen = new List<string>();

		public static void Label(Rect position, string text) {
			screen.Add(text);
		}

		public static bool Button(Rect position, string text) {
			screen.Add("[" + text + "]");
			return text == click;
		}

		public static bool Button(Rect position, Texture2D image) {
			return Button(position, image.name);
		}

		public static void DrawTexture(Rect position, Texture2D image) {
			screen.Add("<" + image.name + ">");
		}
	}

	public static class Screen {
		public static int width { get { return 800; } }
		public static int height { get { return 600; } }
	}

	public static class Time {
		/// <summary>Every frame is 0.02 simulated seconds.</summary>
		public static float deltaTime { get { return 0.02f; } }
	}

	public static class Random {
		static System.Random _random = new System.Random();

		public static int seed { set { _random = new System.Random(value); } }

		/// <summary>The upper bound is excluded.</summary>
		public static int Range(int min, int max) {
			return _random.Next(min, max);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	/// <summary>Ints kept as key=value lines in playerprefs.txt in the working folder; 0 for a missing key.</summary>
	public static class PlayerPrefs {
		const string _path = "playerprefs.txt";

		static Dictionary<string, int> Load() {
			if (!File.Exists(_path)) return new Dictionary<string, int>();
			return File.ReadAllLines(_path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
		}

		public static int GetInt(string key) {
			int value;
			Load().TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value) {
			var prefs = Load();
			prefs[key] = value;
			File.WriteAllLines(_path, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Application {
		public static void Quit() {
			Engine.quit = true;
		}

		/// <summary>The host's level replaces the scene at the end of the frame.</summary>
		public static void LoadLevel(int index) {
			Engine.nextLevel = index;
		}
	}

	public class WaitForSeconds {
		public readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}
}

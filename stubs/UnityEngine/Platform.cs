/*
 * Engine stand-in: screen, device, input, application and scene loading, PlayerPrefs, Resources,
 * Debug and the leaderboard, as far as the scripts call them. The host sets the screen, platform,
 * device model and input; PlayerPrefs are ints in a key=value text file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Screen {
		public static int width = 1920, height = 1080;
	}

	public static class SystemInfo {
		public static string deviceModel = "PC";
	}

	public static class QualitySettings {
		public static int vSyncCount;
	}

	public enum KeyCode { Space, Escape, UpArrow, DownArrow, JoystickButton0 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
	}

	/// <summary>The keys and touches of the current frame, taken from what the host queued.</summary>
	public static class Input {
		static List<KeyCode> keys = new List<KeyCode>(), nextKeys = new List<KeyCode>();
		static Queue<Touch> nextTouches = new Queue<Touch>();
		public static Touch[] touches { get; private set; } = new Touch[0];

		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

		/// <summary>The key is down on the next frame.</summary>
		public static void Press(KeyCode key) => nextKeys.Add(key);

		/// <summary>Each touch is the one touch of a frame, from the next frame on.</summary>
		public static void Queue(params Touch[] frames) {
			foreach (Touch t in frames) nextTouches.Enqueue(t);
		}

		internal static void Next() {
			keys = nextKeys;
			nextKeys = new List<KeyCode>();
			touches = nextTouches.Count > 0 ? new[] { nextTouches.Dequeue() } : new Touch[0];
		}

		internal static void Clear() {
			nextKeys.Clear();
			nextTouches.Clear();
			Next();
		}
	}

	public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, OSXPlayer, Android, IPhonePlayer }

	public class AsyncOperation {
		internal string scene;
		public float progress;
		public bool isDone;
		public bool allowSceneActivation = true;
	}

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName;

		public static AsyncOperation LoadLevelAsync(string name) {
			AsyncOperation op = new AsyncOperation { scene = name };
			Engine.loads.Add(op);
			return op;
		}

		public static void Quit() {
			Debug.Log("quit");
			Engine.quit = true;
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class PlayerPrefs {
		public static string path = "playerprefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values => values ??= File.Exists(path)
			? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key) => Values.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) => Values[key] = value;
		public static void Save() => File.WriteAllLines(path, Values.Select(p => p.Key + "=" + p.Value));
		internal static void Reload() => values = null;
	}

	/// <summary>The assets the host registered, by path.</summary>
	public static class Resources {
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path) => assets.TryGetValue(path, out Object asset) ? asset : null;

		public static void Add(string path, Object asset) {
			if (asset is GameObject go) Engine.Asset(go);
			assets[path] = asset;
		}
	}

	public static class Debug {
		public static void Log(object message) => Engine.output.WriteLine(message);
	}
}

namespace UnityEngine.SocialPlatforms {
	/// <summary>No leaderboard service here: a report is logged and fails.</summary>
	public static class Social {
		public static void ReportScore(long score, string board, Action<bool> callback) {
			Debug.Log("leaderboard " + board + ": " + score + " not reported, no service");
			callback(false);
		}
	}
}

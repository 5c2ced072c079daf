// Stand-in for the engine's services: time, screen, input, application, log, saved preferences
// and JSON. Input holds what the host sets for the frame; no device is read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine {

	public static class Time {
		public static float deltaTime, time, timeScale = 1;
	}

	public static class Screen {
		/// <summary>
		/// The size is fixed at 1920 by 1080 here, while the engine reports the device's real
		/// screen.
		/// </summary>
		public static int width = 1920, height = 1080;
	}

	public enum TouchPhase { Began, Stationary, Ended }

	public enum KeyCode { Escape }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public class Gyroscope {
		public bool enabled;
		public Quaternion attitude = Quaternion.identity;
	}

	public static class Input {
		public static Vector3 acceleration;
		public static Gyroscope gyro = new Gyroscope ();
		internal static Touch[] touches = new Touch[0];
		internal static bool escapeUp, mouseDown;

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch (int index) {
			return touches[index];
		}
		/// <summary>
		/// Only Escape is ever reported here, and only in a frame the host marks, while the engine
		/// reads any key.
		/// </summary>
		public static bool GetKeyUp (KeyCode key) {
			return key == KeyCode.Escape && escapeUp;
		}
		public static bool GetMouseButtonDown (int button) {
			return button == 0 && mouseDown;
		}
	}

	public enum RuntimePlatform { Android, IPhonePlayer, OSXPlayer }

	public static class Application {
		public static string persistentDataPath = Directory.CreateDirectory (Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "JetCombat")).FullName;
		/// <summary>
		/// The platform is always Android in this stub, unlike the engine, which reports the
		/// platform it runs on.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static int loadedLevel;
		public static string loadedLevelName;

		// Carried out after the current frame.
		public static void LoadLevel (string name) {
			Host.pending = name;
		}
		public static void LoadLevel (int index) {
			if (index < Host.scenes.Count)
				Host.pending = Host.scenes[index];
			else
				Debug.Log ("Scene with build index " + index + " is not in the build");
		}
		public static void OpenURL (string url) {
			Debug.Log ("OpenURL " + url);
		}
		public static void Quit () {
			Debug.Log ("Quit");
			Host.quit = true;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.Error.WriteLine (message);
		}
		public static void LogWarning (object message) {
			Console.Error.WriteLine (message);
		}
		/// <summary>
		/// This draws nothing, while the engine draws the line in the Scene view.
		/// </summary>
		public static void DrawLine (Vector3 start, Vector3 end, Color color) {
		}
	}

	public static class Handheld {
		public static void Vibrate () {
			Debug.Log ("Vibrate");
		}
	}

	// A key=value file in Application.persistentDataPath, read again when that folder changes.
	public static class PlayerPrefs {
		static Dictionary<string, int> values;
		static string file;

		static Dictionary<string, int> Values {
			get {
				string path = Path.Combine (Application.persistentDataPath, "PlayerPrefs.txt");
				if (path != file) {
					file = path;
					values = File.Exists (path) ? File.ReadAllLines (path).Select (line => line.Split ('=')).ToDictionary (kv => kv[0], kv => int.Parse (kv[1])) : new Dictionary<string, int> ();
				}
				return values;
			}
		}
		public static int GetInt (string key, int defaultValue) {
			int value;
			return Values.TryGetValue (key, out value) ? value : defaultValue;
		}
		public static void SetInt (string key, int value) {
			Values[key] = value;
		}
		public static void Save () {
			Dictionary<string, int> saved = Values;
			File.WriteAllLines (file, saved.Select (kv => kv.Key + "=" + kv.Value));
		}
	}

	public static class JsonUtility {
		static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static string ToJson (object obj) {
			return JsonSerializer.Serialize (obj, obj.GetType (), options);
		}
		public static T FromJson<T> (string json) {
			try {
				return JsonSerializer.Deserialize<T> (json, options);
			} catch (JsonException e) {
				throw new ArgumentException (e.Message, e);
			}
		}
	}

	public class SerializeField : Attribute {
	}
}

// The host's side of the engine stand-in, for the Player and the tests: the scene list in build
// order, the objects of the loaded scene, the frame loop with its messages, contacts, and the
// deferred destroys and scene loads.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Host {
		const float Step = 1 / 60f;
		public static List<GameObject> objects = new List<GameObject> ();
		public static List<string> scenes = new List<string> ();
		public static bool quit;
		static List<Action> builders = new List<Action> ();
		internal static HashSet<GameObject> kept = new HashSet<GameObject> ();
		internal static Dictionary<Object, float> destroying = new Dictionary<Object, float> ();
		internal static string pending;

		public static void Register (string scene, Action build) {
			scenes.Add (scene);
			builders.Add (build);
		}

		// Clears the scene, but for the objects kept across loads, and builds the named one.
		public static void Load (string scene) {
			pending = null;
			destroying.Clear ();
			foreach (GameObject g in objects.ToArray ())
				if (!kept.Contains (g) && g.transform.parent is null)
					Remove (g);
			Application.loadedLevel = scenes.IndexOf (scene);
			Application.loadedLevelName = scene;
			builders[Application.loadedLevel] ();
		}

		// An object the host keeps out of the scene, such as a prefab: it gets no messages.
		public static void Prefab (GameObject g) {
			objects.Remove (g);
		}

		// One frame: Start before the first Update, then Update, LateUpdate and OnGUI for the
		// enabled behaviours of shown objects; then the destroys and the scene load that are due.
		public static void Frame (Touch[] touches, bool escapeUp, bool mouseDown) {
			Input.touches = touches;
			Input.escapeUp = escapeUp;
			Input.mouseDown = mouseDown;
			Time.deltaTime = Step * Time.timeScale;
			Time.time += Time.deltaTime;
			GUI.drawn.Clear ();
			List<MonoBehaviour> live = objects.SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (MonoBehaviour b in live)
				if (!b.started && Runs (b)) {
					b.started = true;
					Send (b, "Start");
				}
			foreach (string message in new[] { "Update", "LateUpdate", "OnGUI" })
				foreach (MonoBehaviour b in live)
					if (b.started && Runs (b))
						Send (b, message);
			foreach (KeyValuePair<Object, float> due in destroying.Where (d => d.Value <= Time.time).ToList ()) {
				destroying.Remove (due.Key);
				Remove ((GameObject)due.Key);
			}
			if (pending != null)
				Load (pending);
		}

		// A contact with an object tagged tag, delivered as OnTriggerEnter to the scripts of target.
		public static void Contact (GameObject target, string tag) {
			GameObject other = new GameObject (tag) { tag = tag };
			Prefab (other);
			Collider collider = other.AddComponent<Collider> ();
			foreach (Component c in target.components.ToArray ())
				Send (c, "OnTriggerEnter", collider);
		}

		static bool Runs (MonoBehaviour b) {
			return b.enabled && b.gameObject && b.gameObject.activeInHierarchy;
		}

		// Messages are found by name, private or public; an exception is logged and play goes on.
		internal static void Send (Component c, string message, params object[] args) {
			MethodInfo m = c is MonoBehaviour ? c.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
			try {
				m?.Invoke (c, args);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine (e.InnerException);
			}
		}

		static void Remove (GameObject g) {
			foreach (Transform child in g.transform.children)
				Remove (child.gameObject);
			g.destroyed = true;
			objects.Remove (g);
		}

		// Clones the object with its components and children; references to the original's own
		// parts point to the clone's.
		internal static GameObject Clone (GameObject original) {
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			Copy (original, map);
			foreach (Object o in map.Values) {
				for (Type t = o.GetType (); t != typeof (Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						Object value = f.GetValue (o) as Object, copy;
						if (!(value is null) && map.TryGetValue (value, out copy))
							f.SetValue (o, copy);
					}
				if (o is Transform)
					((Transform)o).children = ((Transform)o).children.ConvertAll (child => (Transform)map[child]);
				if (o is MonoBehaviour)
					((MonoBehaviour)o).started = false;
			}
			GameObject clone = (GameObject)map[original];
			clone.name = original.name + "(Clone)";
			objects.AddRange (map.Values.OfType<GameObject> ());
			foreach (Component c in map.Values.OfType<Component> ())
				Send (c, "Awake");
			return clone;
		}

		static void Copy (GameObject g, Dictionary<Object, Object> map) {
			GameObject c = (GameObject)g.Copy ();
			map[g] = c;
			c.components = g.components.ConvertAll (k => {
				Component copy = (Component)k.Copy ();
				map[k] = copy;
				return copy;
			});
			foreach (Transform child in g.transform.children)
				Copy (child.gameObject, map);
		}
	}
}

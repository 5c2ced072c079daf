// Stand-in for the engine's object model: Object, GameObject, the components and Transform, with
// only what the game's scripts and the Player call. Nothing is rendered.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		internal virtual bool Alive { get { return !destroyed; } }

		// A destroyed object compares equal to null and converts to false, as in the engine.
		public static bool operator == (Object a, Object b) {
			bool aNull = a is null || !a.Alive, bNull = b is null || !b.Alive;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}
		public static implicit operator bool (Object o) {
			return !(o is null) && o.Alive;
		}

		internal Object Copy () {
			return (Object)MemberwiseClone ();
		}

		public static void Destroy (Object obj) {
			Destroy (obj, 0f);
		}
		// Carried out at the end of the frame; called again, the earliest time wins.
		public static void Destroy (Object obj, float t) {
			float due = Time.time + t, old;
			if (!Host.destroying.TryGetValue (obj, out old) || due < old)
				Host.destroying[obj] = due;
		}
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			// Only a GameObject can be cloned in this stub, because any other Object fails the
			// cast. Unity also accepts a component, cloning its GameObject and returning the
			// copied component.
			GameObject clone = Host.Clone ((GameObject)original);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}
		public static void DontDestroyOnLoad (Object target) {
			// Passing a component fails the cast here, while Unity keeps that component's
			// GameObject.
			Host.kept.Add ((GameObject)target);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform> ();
			Host.objects.Add (this);
		}
		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		internal bool activeInHierarchy { get { return active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) {
			// This stub only stores the flag. Unity also calls OnEnable or OnDisable on the
			// object's enabled scripts.
			active = value;
		}
		public T GetComponent<T> () where T : Component {
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}
		public T[] GetComponents<T> () where T : Component {
			return components.OfType<T> ().ToArray ();
		}
		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			c.owner = this;
			components.Add (c);
			Host.Send (c, "Awake");
			return c;
		}
		public static GameObject[] FindGameObjectsWithTag (string tag) {
			// A tag that was never defined gives an empty array here, while Unity throws.
			return Host.objects.FindAll (g => g.tag == tag && g.activeInHierarchy).ToArray ();
		}
	}

	public class Component : Object {
		internal GameObject owner;

		internal override bool Alive { get { return !destroyed && owner; } }
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } }

		public T GetComponent<T> () where T : Component {
			return owner.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	// Keeps its place relative to its parent, so children follow the parent.
	public class Transform : Component {
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		internal Transform up;
		internal List<Transform> children = new List<Transform> ();

		public Transform parent {
			get { return up; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (!(up is null))
					up.children.Remove (this);
				up = value;
				if (!(value is null))
					value.children.Add (this);
				position = p;
				rotation = r;
			}
		}
		public Vector3 position {
			get { return up is null ? localPosition : up.position + up.rotation * localPosition; }
			set { localPosition = up is null ? value : Quaternion.Inverse (up.rotation) * (value - up.position); }
		}
		public Quaternion rotation {
			get { return up is null ? localRotation : up.rotation * localRotation; }
			set { localRotation = up is null ? value : Quaternion.Inverse (up.rotation) * value; }
		}

		public void Translate (float x, float y, float z) {
			Translate (new Vector3 (x, y, z));
		}
		public void Translate (Vector3 translation) {
			position = position + rotation * translation;
		}
		public void LookAt (Transform target) {
			LookAt (target.position);
		}
		public void LookAt (Vector3 worldPosition) {
			rotation = Quaternion.LookRotation (worldPosition - position);
		}
	}
}

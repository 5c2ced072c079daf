// Stand-in for the engine's screen elements, camera, particles, colliders and audio. Nothing is
// drawn and no sound is made: GUI.DrawTexture records its rectangles for the frame, and sounds
// played once are logged.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Texture : Object {
	}

	public class AudioClip : Object {
	}

	public class Collider : Component {
	}

	public class ParticleSystem : Component {
		public float emissionRate;
	}

	public class GUIText : Behaviour {
		public string text;
		public int fontSize;
	}

	public class GUITexture : Behaviour {
		public Texture texture;
		public Rect pixelInset;

		// transform.position is in viewport units; pixelInset is added in pixels. Only the rectangle is
		// tested, so a hidden element still answers for its place on the screen.
		public bool HitTest (Vector3 screenPosition) {
			float left = transform.position.x * Screen.width + pixelInset.x, bottom = transform.position.y * Screen.height + pixelInset.y;
			return screenPosition.x >= left && screenPosition.x < left + pixelInset.width
				&& screenPosition.y >= bottom && screenPosition.y < bottom + pixelInset.height;
		}
	}

	public static class GUI {
		public static List<Rect> drawn = new List<Rect> ();

		public static void DrawTexture (Rect position, Texture image) {
			drawn.Add (position);
		}
	}

	// A plain perspective camera with a 60 degree vertical field of view.
	public class Camera : Behaviour {
		public static Camera main { get { return Host.objects.Find (g => g.tag == "MainCamera" && g.activeInHierarchy && g.GetComponent<Camera> ())?.GetComponent<Camera> (); } }

		public Vector3 WorldToViewportPoint (Vector3 position) {
			Vector3 local = Quaternion.Inverse (transform.rotation) * (position - transform.position);
			float half = MathF.Tan (MathF.PI / 6) * local.z;
			return new Vector3 (0.5f + local.x / (2 * half * Screen.width / Screen.height), 0.5f + local.y / (2 * half), local.z);
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float pitch = 1;
		public bool playOnAwake = true;
		public bool isPlaying;
		float level = 1;

		public float volume {
			get { return level; }
			set { level = Math.Clamp (value, 0, 1); }
		}
		public void Play () {
			isPlaying = true;
		}
		public void Stop () {
			isPlaying = false;
		}
		public void PlayOneShot (AudioClip clip) {
			Debug.Log ("PlayOneShot " + clip?.name);
		}
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) {
			Debug.Log ("PlayClipAtPoint " + clip.name + " at " + position);
		}
	}
}

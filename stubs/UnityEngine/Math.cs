// Stand-in for the engine's math types. The engine's conventions: left-handed, +Z forward, Euler
// angles applied z, then x, then y. The arithmetic is handed on to System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3 (v.x, v.y, 0);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		internal Vector3 (N.Vector3 v) : this (v.X, v.Y, v.Z) {
		}
		internal N.Vector3 n { get { return new N.Vector3 (x, y, z); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		public static float Distance (Vector3 a, Vector3 b) {
			return N.Vector3.Distance (a.n, b.n);
		}
		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.n + b.n);
		}
		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.n - b.n);
		}
		public override string ToString () {
			return string.Format ("({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
		Quaternion (N.Quaternion q) : this (q.X, q.Y, q.Z, q.W) {
		}
		N.Quaternion n { get { return new N.Quaternion (x, y, z, w); } }
		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		public Vector3 eulerAngles {
			get {
				N.Vector3 f = N.Vector3.Transform (N.Vector3.UnitZ, n), r = N.Vector3.Transform (N.Vector3.UnitX, n), u = N.Vector3.Transform (N.Vector3.UnitY, n);
				return new Vector3 (Degrees (MathF.Asin (Math.Clamp (-f.Y, -1, 1))), Degrees (MathF.Atan2 (f.X, f.Z)), Degrees (MathF.Atan2 (r.Y, u.Y)));
			}
		}
		static float Degrees (float radians) {
			return (radians * 180 / MathF.PI % 360 + 360) % 360;
		}

		public static Quaternion Euler (float x, float y, float z) {
			return new Quaternion (Turn (N.Vector3.UnitY, y) * Turn (N.Vector3.UnitX, x) * Turn (N.Vector3.UnitZ, z));
		}
		static N.Quaternion Turn (N.Vector3 axis, float degrees) {
			return N.Quaternion.CreateFromAxisAngle (axis, degrees * MathF.PI / 180);
		}
		public static Quaternion LookRotation (Vector3 forward) {
			N.Vector3 z = N.Vector3.Normalize (forward.n), x = N.Vector3.Normalize (N.Vector3.Cross (N.Vector3.UnitY, z));
			// A zero forward normalizes to NaN and gives identity here, as it does in Unity, but
			// without the console message Unity logs for a zero viewing vector.
			if (float.IsNaN (z.X))
				return identity;
			if (float.IsNaN (x.X))
				x = N.Vector3.UnitX;
			N.Vector3 y = N.Vector3.Cross (z, x);
			return new Quaternion (N.Quaternion.CreateFromRotationMatrix (new N.Matrix4x4 (x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1)));
		}
		public static Quaternion FromToRotation (Vector3 fromDirection, Vector3 toDirection) {
			N.Vector3 a = N.Vector3.Normalize (fromDirection.n), b = N.Vector3.Normalize (toDirection.n);
			N.Quaternion q = new N.Quaternion (N.Vector3.Cross (a, b), 1 + N.Vector3.Dot (a, b));
			if (q.Length () < 1e-6f)
				q = new N.Quaternion (N.Vector3.Normalize (N.Vector3.Cross (a, Math.Abs (a.X) < 0.9f ? N.Vector3.UnitX : N.Vector3.UnitY)), 0);
			return new Quaternion (N.Quaternion.Normalize (q));
		}
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			return new Quaternion (N.Quaternion.Slerp (a.n, b.n, Math.Clamp (t, 0, 1)));
		}
		public static Quaternion Inverse (Quaternion rotation) {
			return new Quaternion (N.Quaternion.Inverse (rotation.n));
		}
		public static Quaternion operator * (Quaternion lhs, Quaternion rhs) {
			return new Quaternion (lhs.n * rhs.n);
		}
		public static Vector3 operator * (Quaternion rotation, Vector3 point) {
			return new Vector3 (N.Vector3.Transform (point.n, rotation.n));
		}
		public override string ToString () {
			return string.Format ("({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w);
		}
	}

	public static class Mathf {
		public static int RoundToInt (float f) {
			return (int)Math.Round (f);
		}
		public static float LerpAngle (float a, float b, float t) {
			float delta = ((b - a) % 360 + 360) % 360;
			if (delta > 180)
				delta -= 360;
			return a + delta * Math.Clamp (t, 0, 1);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
		public override string ToString () {
			return string.Format ("(x:{0:F1}, y:{1:F1}, width:{2:F1}, height:{3:F1})", x, y, width, height);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public static Color yellow { get { return new Color { r = 1, g = 0.92f, b = 0.016f, a = 1 }; } }
	}
}

// Stand-in for Unity 4's UnityEngine.dll (not Unity itself): vectors, rotations and other values, the maths handed on to System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		internal Vector3 (N.Vector3 v) : this(v.X, v.Y, v.Z) {}

		internal N.Vector3 numerics {
			get { return new N.Vector3(x, y, z); }
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }

		public float sqrMagnitude {
			get { return numerics.LengthSquared(); }
		}

		public void Normalize () {
			this = new Vector3(N.Vector3.Normalize(numerics));
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.numerics + b.numerics); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.numerics - b.numerics); }
		public static Vector3 operator * (float d, Vector3 a) { return new Vector3(d * a.numerics); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(d * a.numerics); }

		public override string ToString () {
			return FormattableString.Invariant($"({x:F1}, {y:F1}, {z:F1})");
		}
	}

	public struct Vector4 {
		public float x, y, z, w;

		public static Vector4 zero { get { return new Vector4(); } }
	}

	public struct Quaternion {
		N.Quaternion q;

		Quaternion (N.Quaternion q) {
			this.q = q;
		}

		public static Quaternion identity { get { return new Quaternion(N.Quaternion.Identity); } }

		public static Quaternion AngleAxis (float angle, Vector3 axis) {
			return new Quaternion(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis.numerics), angle * Mathf.Deg2Rad));
		}

		// Z, then X, then Y, in degrees.
		public static Quaternion Euler (Vector3 euler) {
			return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(euler.y * Mathf.Deg2Rad, euler.x * Mathf.Deg2Rad, euler.z * Mathf.Deg2Rad));
		}

		public static Quaternion Inverse (Quaternion rotation) {
			return new Quaternion(N.Quaternion.Inverse(rotation.q));
		}

		public static Quaternion Slerp (Quaternion from, Quaternion to, float t) {
			return new Quaternion(N.Quaternion.Slerp(from.q, to.q, Math.Clamp(t, 0, 1)));
		}

		public static Quaternion operator * (Quaternion lhs, Quaternion rhs) {
			return new Quaternion(lhs.q * rhs.q);
		}

		public static Vector3 operator * (Quaternion rotation, Vector3 point) {
			return new Vector3(N.Vector3.Transform(point.numerics, rotation.q));
		}
	}

	public static class Mathf {
		public const float Infinity = float.PositiveInfinity;
		public const float Deg2Rad = MathF.PI / 180;

		public static float Abs (float f) {
			return Math.Abs(f);
		}

		public static float Acos (float f) {
			return MathF.Acos(f);
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		// The max is left out, as with Unity's whole numbers.
		public static int Range (int min, int max) {
			return random.Next(min, max);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1, 1); } }

		public override string ToString () {
			return FormattableString.Invariant($"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})");
		}
	}

	// Where a label goes; the player shows no layout.
	public struct Rect {
		public Rect (float x, float y, float width, float height) {}
	}
}

// Stand-in for the Unity engine: vectors, rotations, colours, rays and waits.
using System;
using Numerics = System.Numerics;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return a + b * -1f; }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static float Distance (Vector3 a, Vector3 b) { return MathF.Sqrt ((a - b).sqrMagnitude); }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return a + (b - a) * Math.Clamp (t, 0f, 1f); }
	}

	public struct Quaternion {
		Numerics.Quaternion q;
		const float Radians = MathF.PI / 180f;

		public static Quaternion identity { get { return new Quaternion { q = Numerics.Quaternion.Identity }; } }

		// Unity's order: z, then x, then y.
		internal static Quaternion Euler (Vector3 e) {
			return new Quaternion { q = Numerics.Quaternion.CreateFromYawPitchRoll (e.y * Radians, e.x * Radians, e.z * Radians) };
		}

		internal static Quaternion AngleAxis (float angle, Vector3 axis) {
			return new Quaternion { q = Numerics.Quaternion.CreateFromAxisAngle (Numerics.Vector3.Normalize (new Numerics.Vector3 (axis.x, axis.y, axis.z)), angle * Radians) };
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) { return new Quaternion { q = a.q * b.q }; }

		public static Vector3 operator * (Quaternion r, Vector3 v) {
			Numerics.Vector3 turned = Numerics.Vector3.Transform (new Numerics.Vector3 (v.x, v.y, v.z), r.q);
			return new Vector3 (turned.X, turned.Y, turned.Z);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		/// <summary>
		/// Exact comparison here; Unity's Color equality tolerates a tiny difference.
		/// </summary>
		public static bool operator == (Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
		public static bool operator != (Color x, Color y) { return !(x == y); }
		public override string ToString () { return $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})"; }
	}

	public struct Ray {
		internal Vector3 origin, direction;
	}

	public struct RaycastHit {
		public Vector3 point;
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
}

// plain stand-in for the Unity engine: a 2D vector
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2 (0, 0); } }

		public void Normalize () {
			float m = MathF.Sqrt (x * x + y * y);
			this = (m > 1e-5f) ? new Vector2 (x / m, y / m) : zero;
		}

		public static float Distance (Vector2 a, Vector2 b) {
			return Vector3.Distance (a, b);
		}

		public static Vector2 Lerp (Vector2 a, Vector2 b, float t) {
			return Vector3.Lerp (a, b, t);
		}

		public static bool operator == (Vector2 a, Vector2 b) {
			return Distance (a, b) < 1e-5f;
		}

		public static bool operator != (Vector2 a, Vector2 b) {
			return !(a == b);
		}

		public override bool Equals (object o) {
			return o is Vector2 v && this == v;
		}

		public override int GetHashCode () {
			return x.GetHashCode () ^ y.GetHashCode ();
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3 (v.x, v.y, 0);
		}

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2 (v.x, v.y);
		}
	}
}

// plain stand-in for the Unity engine: a rotation; Euler angles turn z, then x, then y, in degrees
using System;

namespace UnityEngine {
	public struct Quaternion {
		public float x, y, z, w;
		const float Rad = MathF.PI / 180;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		public static Quaternion Euler (float x, float y, float z) {
			Quaternion qx = new Quaternion (MathF.Sin (x * Rad / 2), 0, 0, MathF.Cos (x * Rad / 2));
			Quaternion qy = new Quaternion (0, MathF.Sin (y * Rad / 2), 0, MathF.Cos (y * Rad / 2));
			Quaternion qz = new Quaternion (0, 0, MathF.Sin (z * Rad / 2), MathF.Cos (z * Rad / 2));
			return qy * qx * qz;
		}

		public static Quaternion Euler (Vector3 e) {
			return Euler (e.x, e.y, e.z);
		}

		/// <summary>
		/// Read-only in this stub, unlike Unity, where eulerAngles can also be set.
		/// </summary>
		public Vector3 eulerAngles {
			get {
				float ex = MathF.Asin (Math.Clamp (2 * (w * x - y * z), -1, 1));
				float ey = MathF.Atan2 (2 * (w * y + x * z), 1 - 2 * (x * x + y * y));
				float ez = MathF.Atan2 (2 * (w * z + x * y), 1 - 2 * (x * x + z * z));
				return new Vector3 (Wrap (ex / Rad), Wrap (ey / Rad), Wrap (ez / Rad));
			}
		}

		static float Wrap (float degrees) {
			return (degrees % 360 + 360) % 360;
		}

		public static Quaternion LookRotation (Vector3 forward) {
			return LookRotation (forward, Vector3.up);
		}

		public static Quaternion LookRotation (Vector3 forward, Vector3 up) {
			Vector3 f = forward.normalized;
			if (f.magnitude == 0) return identity;
			Vector3 r = Vector3.Cross (up, f).normalized;
			if (r.magnitude == 0) r = Vector3.right;
			Vector3 u = Vector3.Cross (f, r);
			// from the matrix whose columns are r, u and f
			float t = r.x + u.y + f.z;
			if (t > 0) {
				float s = MathF.Sqrt (t + 1) * 2;
				return new Quaternion ((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			if (r.x > u.y && r.x > f.z) {
				float s = MathF.Sqrt (1 + r.x - u.y - f.z) * 2;
				return new Quaternion (s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z) {
				float s = MathF.Sqrt (1 + u.y - r.x - f.z) * 2;
				return new Quaternion ((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float k = MathF.Sqrt (1 + f.z - r.x - u.y) * 2;
			return new Quaternion ((f.x + r.z) / k, (f.y + u.z) / k, k / 4, (r.y - u.x) / k);
		}

		public static Quaternion Inverse (Quaternion q) {
			return new Quaternion (-q.x, -q.y, -q.z, q.w);
		}

		public static Quaternion Lerp (Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp (t, 0, 1);
			float sign = (a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0) ? -1 : 1;
			Quaternion q = new Quaternion (a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t, a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t);
			float m = MathF.Sqrt (q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return (m > 0) ? new Quaternion (q.x / m, q.y / m, q.z / m, q.w / m) : identity;
		}

		// close enough to a spherical blend for the small steps the scripts take
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			return Lerp (a, b, t);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = Vector3.Cross (u, v) * 2;
			return v + t * q.w + Vector3.Cross (u, t);
		}
	}
}

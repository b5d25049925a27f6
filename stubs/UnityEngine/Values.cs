// Stand-in for the game engine's value types and math (not the engine itself), with the engine's
// rules: Euler angles in degrees applied z, then x, then y; Clamp never throws.
using System;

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

		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public float magnitude { get { return Mathf.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		static Vector3 Cross (Vector3 a, Vector3 b) {
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		internal static Vector3 Rotate (Quaternion q, Vector3 v) {
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = Cross (u, v) * 2;
			return v + t * q.w + Cross (u, t);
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

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		public static Quaternion Euler (float x, float y, float z) {
			return Axis (0, y, 0) * Axis (x, 0, 0) * Axis (0, 0, z);
		}

		static Quaternion Axis (float x, float y, float z) {
			float half = (x + y + z) * Mathf.Deg2Rad / 2;
			float s = Mathf.Sin (half);
			return new Quaternion (x != 0 ? s : 0, y != 0 ? s : 0, z != 0 ? s : 0, Mathf.Cos (half));
		}

		public static Quaternion Inverse (Quaternion q) {
			return new Quaternion (-q.x, -q.y, -q.z, q.w);
		}

		/// <summary>Each angle in degrees from 0 to 360, as Euler takes them.</summary>
		public Vector3 eulerAngles {
			get {
				float ax = Mathf.Asin (Mathf.Clamp (2 * (w * x - y * z), -1, 1));
				float ay = Mathf.Atan2 (2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				float az = Mathf.Atan2 (2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3 (Degrees (ax), Degrees (ay), Degrees (az));
			}
		}

		static float Degrees (float radians) {
			return Mathf.Repeat (radians * Mathf.Rad2Deg, 360);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			return Vector3.Rotate (q, v);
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

		public bool Contains (Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color (1, 1, 1); } }
		public static Color black { get { return new Color (0, 0, 0); } }
		public static Color blue { get { return new Color (0, 0, 1); } }
		public static Color red { get { return new Color (1, 0, 0); } }
		public static Color yellow { get { return new Color (1, 1, 0); } }
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}

	/// <summary>
	/// Holds no point, distance or collider in this stub, unlike Unity's RaycastHit.
	/// </summary>
	public struct RaycastHit {
	}

	/// <summary>
	/// Only finger, position and phase here; Unity's Touch also carries deltaPosition, tapCount and
	/// more.
	/// </summary>
	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum TouchPhase {
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public static class Mathf {
		public const float Rad2Deg = (float)(180 / Math.PI);
		public const float Deg2Rad = (float)(Math.PI / 180);

		/// <summary>The engine's rule, also when min is above max: below min gives min, else above max gives max.</summary>
		public static float Clamp (float value, float min, float max) {
			return value < min ? min : value > max ? max : value;
		}

		public static float Lerp (float a, float b, float t) {
			return a + (b - a) * Clamp (t, 0, 1);
		}

		/// <summary>Lerp along the shorter way round, for angles in degrees.</summary>
		public static float LerpAngle (float a, float b, float t) {
			float delta = Repeat (b - a, 360);
			if (delta > 180)
				delta -= 360;
			return a + delta * Clamp (t, 0, 1);
		}

		public static float Repeat (float t, float length) {
			return Clamp (t - (float)Math.Floor (t / length) * length, 0, length);
		}

		public static float Abs (float f) { return Math.Abs (f); }
		public static float Sqrt (float f) { return (float)Math.Sqrt (f); }
		public static float Sin (float f) { return (float)Math.Sin (f); }
		public static float Cos (float f) { return (float)Math.Cos (f); }
		public static float Asin (float f) { return (float)Math.Asin (f); }
		public static float Atan2 (float y, float x) { return (float)Math.Atan2 (y, x); }
	}
}

// Stand-in for the Unity engine (not the engine): vectors, rotations, rects, colours and the ray
// casts that the game's scripts use.
using System;

namespace UnityEngine
{
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0f, 0f); } }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static bool operator ==(Vector2 a, Vector2 b) { return a.x == b.x && a.y == b.y; }
		public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector2 v && v == this; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode(); }
		public static float Distance(Vector2 a, Vector2 b) { return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y)); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 left { get { return new Vector3(-1f, 0f, 0f); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 v && v == this; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
		public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x + 0f, y + 0f, z + 0f); }

		public static float Distance(Vector3 a, Vector3 b) { return (float)Math.Sqrt(Dot(a - b, a - b)); }

		/// <summary>
		/// t is clamped to 0..1.
		/// </summary>
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }

		internal static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		internal static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		internal static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		internal Vector3 normalized { get { return this * (1f / (float)Math.Sqrt(Dot(this, this))); } }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		static Quaternion Axis(float degrees, float ax, float ay, float az) {
			double h = degrees * Math.PI / 360.0;
			float s = (float)Math.Sin(h);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(h));
		}

		/// <summary>
		/// Turns z degrees about z, then x about x, then y about y.
		/// </summary>
		public static Quaternion Euler(float x, float y, float z) { return Axis(y, 0, 1, 0) * Axis(x, 1, 0, 0) * Axis(z, 0, 0, 1); }
		public static Quaternion Euler(Vector3 e) { return Euler(e.x, e.y, e.z); }

		internal static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z);
			return u * (2f * Vector3.Dot(u, v)) + v * (q.w * q.w - Vector3.Dot(u, u)) + Vector3.Cross(u, v) * (2f * q.w);
		}

		/// <summary>
		/// Angles in degrees from 0 to 360, in the order Euler takes them.
		/// </summary>
		public Vector3 eulerAngles {
			get {
				double r12 = 2 * (y * z - w * x), r02 = 2 * (x * z + w * y), r22 = 1 - 2 * (x * x + y * y);
				double r10 = 2 * (x * y + w * z), r11 = 1 - 2 * (x * x + z * z);
				double ax = Math.Asin(Math.Max(-1, Math.Min(1, -r12))), ay = Math.Atan2(r02, r22), az = Math.Atan2(r10, r11);
				return new Vector3(Degrees(ax), Degrees(ay), Degrees(az));
			}
		}

		static float Degrees(double radians) {
			double d = Math.Round(radians * 180 / Math.PI, 4);
			return (float)(d < 0 ? d + 360 : d + 0);
		}
	}

	/// <summary>
	/// Only the 2D part that GUI.matrix needs: scale, turn and move in the screen plane.
	/// </summary>
	public struct Matrix4x4 {
		internal float m00, m01, m03, m10, m11, m13;
		public static Matrix4x4 identity { get { return new Matrix4x4 { m00 = 1f, m11 = 1f }; } }

		public void SetTRS(Vector3 pos, Quaternion q, Vector3 s) { this = TRS(pos, q, s); }

		internal static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) {
			Vector3 ax = q * new Vector3(s.x, 0f, 0f), ay = q * new Vector3(0f, s.y, 0f);
			return new Matrix4x4 { m00 = ax.x, m10 = ax.y, m01 = ay.x, m11 = ay.y, m03 = pos.x, m13 = pos.y };
		}

		public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b) {
			return new Matrix4x4 {
				m00 = a.m00 * b.m00 + a.m01 * b.m10, m01 = a.m00 * b.m01 + a.m01 * b.m11, m03 = a.m00 * b.m03 + a.m01 * b.m13 + a.m03,
				m10 = a.m10 * b.m00 + a.m11 * b.m10, m11 = a.m10 * b.m01 + a.m11 * b.m11, m13 = a.m10 * b.m03 + a.m11 * b.m13 + a.m13 };
		}

		internal Vector2 Apply(float x, float y) { return new Vector2(m00 * x + m01 * y + m03, m10 * x + m11 * y + m13); }

		internal Vector2 Unapply(Vector2 p) {
			float d = m00 * m11 - m01 * m10, x = p.x - m03, y = p.y - m13;
			return new Vector2((m11 * x - m01 * y) / d, (m00 * y - m10 * x) / d);
		}
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		internal bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
		public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", x, y, width, height); }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color black { get { return new Color(0f, 0f, 0f, 1f); } }
		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
		public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }
		public static Color green { get { return new Color(0f, 1f, 0f, 1f); } }
		public static Color yellow { get { return new Color(1f, 0.92f, 0.016f, 1f); } }
		public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "RGBA({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", r, g, b, a); }
	}

	public static class Mathf {
		public static float Clamp01(float v) { return v < 0f ? 0f : v > 1f ? 1f : v; }
		public static float Abs(float v) { return Math.Abs(v); }
		public static int CeilToInt(float v) { return (int)Math.Ceiling(v); }
		public static float SmoothStep(float from, float to, float t) {
			t = Clamp01(t);
			t = t * t * (3f - 2f * t);
			return from + (to - from) * t;
		}
	}

	public struct Ray {
		internal Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit {
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) {
			return Raycast(ray.origin, ray.direction, out hit, distance);
		}

		/// <summary>
		/// The nearest enabled collider of an active object along the ray; a box that the ray starts
		/// in is not hit.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) {
			hit = default(RaycastHit);
			direction = direction.normalized;
			float nearest = distance;
			foreach (GameObject g in Host.Objects())
				foreach (Component c in g.components)
					if (c is Collider box && box.enabled) {
						Quaternion back = Quaternion.Inverse(box.transform.rotation);
						Vector3 o = back * (origin - box.transform.position), d = back * direction, half = box.transform.lossyScale * 0.5f;
						float near = float.NegativeInfinity, far = float.PositiveInfinity;
						bool inside = true, miss = false;
						for (int i = 0; i < 3; i++) {
							float oi = i == 0 ? o.x : i == 1 ? o.y : o.z, di = i == 0 ? d.x : i == 1 ? d.y : d.z, hi = Math.Abs(i == 0 ? half.x : i == 1 ? half.y : half.z);
							if (Math.Abs(oi) > hi) inside = false;
							if (Math.Abs(di) < 1e-7f) { if (Math.Abs(oi) > hi) miss = true; continue; }
							float t1 = (-hi - oi) / di, t2 = (hi - oi) / di;
							near = Math.Max(near, Math.Min(t1, t2));
							far = Math.Min(far, Math.Max(t1, t2));
						}
						if (inside || miss || far < near || near < 0f || near > nearest) continue;
						nearest = near;
						hit.collider = box;
					}
			return hit.collider != null;
		}
	}
}

// Stand-in for the Unity engine's math types (Vector2, Vector3, Quaternion, Mathf, Rect, Color, Matrix4x4): the members the scripts call, with Unity's results.
using System;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public static readonly Vector2 zero = new Vector2(0, 0);
		public static readonly Vector2 up = new Vector2(0, 1);

		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }

		public static float Distance (Vector2 a, Vector2 b) { return (a - b).magnitude; }

		public static float Angle (Vector2 from, Vector2 to) {
			float d = from.magnitude * to.magnitude;
			if (d < 1e-15f) {
				return 0;
			}
			return (float)(Math.Acos(Mathf.Clamp((from.x * to.x + from.y * to.y) / d, -1, 1)) * 180 / Math.PI);
		}

		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3(0, 0, 0);
		public static readonly Vector3 up = new Vector3(0, 1, 0);
		public static readonly Vector3 forward = new Vector3(0, 0, 1);

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public override string ToString () { return string.Format("({0:0.0}, {1:0.0}, {2:0.0})", x + 0f, y + 0f, z + 0f); }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);

		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		static Quaternion AngleAxis (float angle, Vector3 axis) {
			double h = angle * Math.PI / 360;
			float s = (float)Math.Sin(h);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(h));
		}

		// Unity turns around z, then x, then y.
		public static Quaternion Euler (float x, float y, float z) {
			return AngleAxis(y, Vector3.up) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, Vector3.forward);
		}

		public static Quaternion Euler (Vector3 e) { return Euler(e.x, e.y, e.z); }

		public Vector3 eulerAngles {
			get {
				float r02 = 2 * (x * z + w * y), r12 = 2 * (y * z - w * x), r22 = 1 - 2 * (x * x + y * y);
				float r10 = 2 * (x * y + w * z), r11 = 1 - 2 * (x * x + z * z);
				float r20 = 2 * (x * z - w * y), r00 = 1 - 2 * (y * y + z * z);
				double ex = Math.Asin(Mathf.Clamp(-r12, -1, 1)), ey, ez;
				if (Math.Abs(r12) < 0.9999f) {
					ey = Math.Atan2(r02, r22);
					ez = Math.Atan2(r10, r11);
				} else {
					ey = Math.Atan2(-r20, r00);
					ez = 0;
				}
				return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
			}
		}

		static float Degrees (double r) {
			float d = (float)(r * 180 / Math.PI) % 360;
			return d < 0 ? d + 360 : d + 0f;
		}

		public static Quaternion LookRotation (Vector3 forward) {
			Vector3 f = forward.normalized;
			// A zero forward gives identity silently here; Unity also gives identity but logs that
			// the viewing vector is zero.
			if (f.magnitude < 0.5f) {
				return identity;
			}
			Vector3 r = Vector3.Cross(Vector3.up, f).normalized;
			if (r.magnitude < 0.5f) {
				r = new Vector3(1, 0, 0);
			}
			Vector3 u = Vector3.Cross(f, r);
			float t = r.x + u.y + f.z, s;
			if (t > 0) {
				s = (float)Math.Sqrt(t + 1) * 2;
				return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			} else if (r.x > u.y && r.x > f.z) {
				s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2;
				return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			} else if (u.y > f.z) {
				s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2;
				return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			s = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
			return new Quaternion((f.x + r.z) / s, (f.y + u.z) / s, s / 4, (r.y - u.x) / s);
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp01(t);
			float d = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (d < 0) {
				d = -d;
				b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
			}
			float ka = 1 - t, kb = t;
			if (d < 0.9995f) {
				double th = Math.Acos(d), sn = Math.Sin(th);
				ka = (float)(Math.Sin(ka * th) / sn);
				kb = (float)(Math.Sin(t * th) / sn);
			}
			Quaternion q = new Quaternion(a.x * ka + b.x * kb, a.y * ka + b.y * kb, a.z * ka + b.z * kb, a.w * ka + b.w * kb);
			float m = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = 2 * Vector3.Cross(u, v);
			return v + q.w * t + Vector3.Cross(u, t);
		}

		/// <summary>
		/// Prints the Euler angles; Unity's prints the four components x, y, z, w.
		/// </summary>
		public override string ToString () { return eulerAngles.ToString(); }
	}

	public static class Mathf {
		public static float Abs (float f) { return Math.Abs(f); }
		public static float Round (float f) { return (float)Math.Round(f, MidpointRounding.ToEven); }
		public static float Clamp (float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static float Clamp01 (float v) { return Clamp(v, 0, 1); }
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static bool Approximately (float a, float b) {
			return Math.Abs(b - a) < Math.Max(1e-6f * Math.Max(Math.Abs(a), Math.Abs(b)), float.Epsilon * 8);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public Vector2 center { get { return new Vector2(x + width / 2, y + height / 2); } }

		public bool Contains (Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
		/// <summary>
		/// Prints as (x, y, wxh) with no decimals; Unity's prints labelled fields with two
		/// decimals.
		/// </summary>
		public override string ToString () { return string.Format("({0:0}, {1:0}, {2:0}x{3:0})", x, y, width, height); }
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b) : this(r, g, b, 1) { }
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public override string ToString () { return string.Format("RGBA({0:0.00}, {1:0.00}, {2:0.00}, {3:0.00})", r, g, b, a); }
	}

	// GUI.matrix holds only the turn that GUIUtility.RotateAroundPivot puts in it; nothing renders.
	public struct Matrix4x4 {
		internal float angle;
	}
}

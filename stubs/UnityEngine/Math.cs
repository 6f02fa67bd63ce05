// Plain stand-in for the Unity 4 engine: vectors, rotations, colours, rects, Mathf and Random.
using System;
using System.Globalization;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		/// <summary>
		/// An index other than 0 or 1 gives z here, where Unity throws for an index outside 0 to 2.
		/// </summary>
		public float this[int index] { get { return index == 0 ? x : index == 1 ? y : z; } }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		// Equal within a small tolerance, as in Unity.
		public static bool operator == (Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 9.99999944E-11f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals (object o) { return o is Vector3 && this == (Vector3)o; }
		public override int GetHashCode () { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }

		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static Vector3 Min (Vector3 a, Vector3 b) { return new Vector3(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Min(a.z, b.z)); }
		public static Vector3 Max (Vector3 a, Vector3 b) { return new Vector3(Math.Max(a.x, b.x), Math.Max(a.y, b.y), Math.Max(a.z, b.z)); }

		/// <summary>In degrees.</summary>
		public static float Angle (Vector3 from, Vector3 to) {
			return (float)(Math.Acos(Mathf.Clamp(Dot(from.normalized, to.normalized), -1, 1)) * 180 / Math.PI);
		}

		public override string ToString () { return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	public struct Vector4 {
		public float x, y, z, w;
		public Vector4 (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		static Quaternion Osa (float stupne, Vector3 osa) {
			double p = stupne * Math.PI / 360;
			Vector3 v = osa * (float)Math.Sin(p);
			return new Quaternion(v.x, v.y, v.z, (float)Math.Cos(p));
		}

		/// <summary>About z, then x, then y, as Unity turns.</summary>
		public static Quaternion Euler (float x, float y, float z) {
			return Osa(y, Vector3.up) * Osa(x, new Vector3(1, 0, 0)) * Osa(z, new Vector3(0, 0, 1));
		}

		/// <summary>Each angle in 0..360.</summary>
		public Vector3 eulerAngles {
			get {
				double ex = Math.Asin(Mathf.Clamp(-2 * (y * z - w * x), -1, 1));
				double ey = Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				double ez = Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3(Stupne(ex), Stupne(ey), Stupne(ez));
			}
		}

		static float Stupne (double radiany) {
			return (float)((radiany * 180 / Math.PI + 360) % 360);
		}

		/// <summary>Identity when either vector is zero.</summary>
		public static Quaternion FromToRotation (Vector3 fromDirection, Vector3 toDirection) {
			if (fromDirection.sqrMagnitude < 1e-10f || toDirection.sqrMagnitude < 1e-10f)
				return identity;
			Vector3 a = fromDirection.normalized, b = toDirection.normalized;
			float d = Vector3.Dot(a, b);
			if (d < -0.99999f) {
				Vector3 osa = Vector3.Cross(new Vector3(1, 0, 0), a);
				return Osa(180, (osa.sqrMagnitude < 1e-6f ? Vector3.Cross(Vector3.up, a) : osa).normalized);
			}
			Vector3 c = Vector3.Cross(a, b);
			return Normuj(new Quaternion(c.x, c.y, c.z, 1 + d));
		}

		public static Quaternion Lerp (Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp(t, 0, 1);
			float s = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
			return Normuj(new Quaternion(a.x + (s * b.x - a.x) * t, a.y + (s * b.y - a.y) * t, a.z + (s * b.z - a.z) * t, a.w + (s * b.w - a.w) * t));
		}

		static Quaternion Normuj (Quaternion q) {
			float m = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
		}

		public static Quaternion Inverse (Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			var u = new Vector3(q.x, q.y, q.z);
			Vector3 t = 2 * Vector3.Cross(u, v);
			return v + q.w * t + Vector3.Cross(u, t);
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color blue { get { return new Color(0, 0, 1, 1); } }
		public static implicit operator Color (Vector4 v) { return new Color(v.x, v.y, v.z, v.w); }
		public override string ToString () { return string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.000}, {1:0.000}, {2:0.000}, {3:0.000})", r, g, b, a); }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString () { return string.Format(CultureInfo.InvariantCulture, "(x:{0:0.00}, y:{1:0.00}, width:{2:0.00}, height:{3:0.00})", x, y, width, height); }
	}

	public static class Mathf {
		public static float Abs (float f) { return Math.Abs(f); }
		public static float Max (float a, float b) { return Math.Max(a, b); }
		public static float Clamp (float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp(t, 0, 1); }
		/// <summary>To the nearest whole number, a half to the even one.</summary>
		public static float Round (float f) { return (float)Math.Round(f); }

		/// <summary>Gradient noise in 0..1, the same for the same point.</summary>
		public static float PerlinNoise (float x, float y) {
			// Built on its own hash, so its values for a point differ from Unity's.
			int xi = (int)Math.Floor(x), yi = (int)Math.Floor(y);
			float xf = x - xi, yf = y - yi;
			float u = Hladce(xf), v = Hladce(yf);
			float dole = Lerp(Spad(xi, yi, xf, yf), Spad(xi + 1, yi, xf - 1, yf), u);
			float nahore = Lerp(Spad(xi, yi + 1, xf, yf - 1), Spad(xi + 1, yi + 1, xf - 1, yf - 1), u);
			return Clamp(Lerp(dole, nahore, v) * 0.5f + 0.5f, 0, 1);
		}

		static float Hladce (float t) { return t * t * t * (t * (t * 6 - 15) + 10); }

		static float Spad (int x, int y, float dx, float dy) {
			int h = unchecked(x * 374761393 + y * 668265263);
			h = unchecked((h ^ (h >> 13)) * 1274126177);
			switch ((h >> 16) & 3) {
				case 0: return dx + dy;
				case 1: return dy - dx;
				case 2: return dx - dy;
				default: return -dx - dy;
			}
		}
	}

	/// <summary>Seeded the same on every run.</summary>
	public static class Random {
		static System.Random generator = new System.Random(1);

		internal static void Zasej () { generator = new System.Random(1); }

		/// <summary>The max is excluded.</summary>
		public static int Range (int min, int max) { return max <= min ? min : generator.Next(min, max); }
		/// <summary>
		/// The max is never returned here, since NextDouble stays below 1, while Unity's float
		/// Range includes both ends.
		/// </summary>
		public static float Range (float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
	}
}

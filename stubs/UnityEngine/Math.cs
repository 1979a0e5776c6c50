// A stand-in for the Unity engine: maths, vectors, colours and rotations.
using System;

namespace UnityEngine {

	public static class Mathf {
		public const float PI = (float)Math.PI;

		public static float Sin (float f) {
			return (float)Math.Sin(f);
		}

		public static float Cos (float f) {
			return (float)Math.Cos(f);
		}

		// Wraps t into 0 to length.
		public static float Repeat (float t, float length) {
			// Unlike Unity, the result is not clamped into 0 to length afterwards, so float
			// rounding can leave it slightly outside.
			return t - (float)Math.Floor(t / length) * length;
		}

		public static float Clamp01 (float value) {
			return Math.Clamp(value, 0f, 1f);
		}

		public static float Round (float f) {
			return (float)Math.Round(f);
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator + (Vector2 a, Vector2 b) {
			return new Vector2(a.x + b.x, a.y + b.y);
		}

		public static Vector2 operator * (Vector2 a, float d) {
			return new Vector2(a.x * d, a.y * d);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward {
			get { return new Vector3(0, 0, 1); }
		}

		public static Vector3 back {
			get { return new Vector3(0, 0, -1); }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3(v.x, v.y, 0);
		}
	}

	public struct Vector4 {
		public float x, y, z, w;

		public Vector4 (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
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

		public static Color white {
			get { return new Color(1, 1, 1, 1); }
		}

		public static implicit operator Color (Vector4 v) {
			return new Color(v.x, v.y, v.z, v.w);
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

		public static Quaternion identity {
			get { return new Quaternion(0, 0, 0, 1); }
		}

		// Degrees; z first, then x, then y.
		public static Quaternion Euler (float x, float y, float z) {
			return Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);
		}

		static Quaternion Axis (float ax, float ay, float az, float degrees) {
			float half = degrees * Mathf.PI / 360f;
			float s = Mathf.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, Mathf.Cos(half));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		// Rotates the vector: q v q*.
		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(r.x, r.y, r.z);
		}
	}
}

// Stand-in for the Unity engine's math types (not Unity's code): Vector2, Vector3, Quaternion
// with Unity's left-handed axes and its Z, X, Y Euler order, and Mathf.
using System;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y){ this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
		public static Vector2 operator +(Vector2 a, Vector2 b){ return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator /(Vector2 a, float d){ return new Vector2(a.x / d, a.y / d); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public void Normalize(){ this = normalized; }
		public static Vector3 Cross(Vector3 a, Vector3 b){ return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a){ return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d){ return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a){ return a * d; }
		public static Vector3 operator /(Vector3 a, float d){ return new Vector3(a.x / d, a.y / d, a.z / d); }
		public override string ToString(){ return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w){ this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		static Quaternion Axis(float ax, float ay, float az, float degrees){
			float h = degrees * Mathf.Deg2Rad / 2, s = (float)Math.Sin(h);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(h));
		}

		public static Quaternion Euler(float x, float y, float z){
			return Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);
		}
		public static Quaternion Euler(Vector3 euler){ return Euler(euler.x, euler.y, euler.z); }

		/// <summary>
		/// A zero forward gives NaN components here, whereas Unity logs that the viewing vector is
		/// zero and returns identity.
		/// </summary>
		public static Quaternion LookRotation(Vector3 forward){
			return Euler(-(float)Math.Asin(forward.y / forward.magnitude) * Mathf.Rad2Deg, (float)Math.Atan2(forward.x, forward.z) * Mathf.Rad2Deg, 0);
		}

		public static Quaternion Inverse(Quaternion q){ return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		public Vector3 eulerAngles {
			get {
				float ex = (float)Math.Asin(Mathf.Clamp(2 * (w * x - y * z), -1, 1));
				float ey = (float)Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				float ez = (float)Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3(Wrap(ex), Wrap(ey), Wrap(ez));
			}
		}
		static float Wrap(float radians){ return (radians * Mathf.Rad2Deg % 360 + 360) % 360; }

		public static Quaternion operator *(Quaternion a, Quaternion b){
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v){
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = 2 * Vector3.Cross(u, v);
			return v + q.w * t + Vector3.Cross(u, t);
		}
	}

	public static class Mathf {
		public const float Deg2Rad = (float)(Math.PI / 180), Rad2Deg = (float)(180 / Math.PI);
		public static float Abs(float f){ return Math.Abs(f); }
		public static float Clamp(float value, float min, float max){ return Math.Max(min, Math.Min(max, value)); }
		public static float Clamp01(float value){ return Clamp(value, 0, 1); }
	}
}

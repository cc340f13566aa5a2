// A plain stand-in for the Unity engine, not the engine: its vector, rotation and number types,
// with only the members that the scripts and the host call.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		/// <summary>
		/// Only an exact zero gives zero here. Unity also returns zero for very short vectors.
		/// </summary>
		public Vector3 normalized => magnitude > 0 ? this / magnitude : zero;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			var gap = target - current;
			var length = gap.magnitude;
			return length <= maxDistanceDelta || length == 0 ? target : current + gap / length * maxDistanceDelta;
		}

		internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		internal static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
	}

	// Left-handed, y up, z forward; Euler turns about z, then x, then y.
	public struct Quaternion
	{
		float x, y, z, w;

		Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion Euler(float x, float y, float z) => Turn(new Vector3(0, 1, 0), y) * Turn(new Vector3(1, 0, 0), x) * Turn(new Vector3(0, 0, 1), z);

		static Quaternion Turn(Vector3 axis, float degrees)
		{
			var half = degrees * Math.PI / 360;
			var s = (float)Math.Sin(half);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
		}

		internal static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		public Vector3 eulerAngles
		{
			get
			{
				Vector3 f = this * new Vector3(0, 0, 1), r = this * new Vector3(1, 0, 0), u = this * new Vector3(0, 1, 0);
				return new Vector3(Degrees(Math.Atan2(-f.y, Math.Sqrt(f.x * f.x + f.z * f.z))), Degrees(Math.Atan2(f.x, f.z)), Degrees(Math.Atan2(r.y, u.y)));
			}
		}

		internal static float Degrees(double radians) => ((float)(radians * 180 / Math.PI) + 360) % 360;

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var axis = new Vector3(q.x, q.y, q.z);
			var t = Vector3.Cross(axis, v) * 2;
			return v + t * q.w + Vector3.Cross(axis, t);
		}
	}

	public struct Bounds
	{
		Vector3 center, size;

		public Bounds(Vector3 center, Vector3 size)
		{
			this.center = center;
			this.size = size;
		}

		public bool Intersects(Bounds b)
		{
			return Math.Abs(center.x - b.center.x) * 2 <= size.x + b.size.x
				&& Math.Abs(center.y - b.center.y) * 2 <= size.y + b.size.y
				&& Math.Abs(center.z - b.center.z) * 2 <= size.z + b.size.z;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// Both edges are inclusive here. Unity's Rect.Contains leaves out a point on the right or
		/// top edge.
		/// </summary>
		public bool Contains(Vector3 point) => point.x >= x && point.x <= x + width && point.y >= y && point.y <= y + height;
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
		public static int RoundToInt(float f) => (int)Math.Round(f);
	}

	public static class Random
	{
		static System.Random numbers = new System.Random();

		/// <summary>
		/// NextDouble stays below 1, so max is never returned; Unity's float Range can return max.
		/// </summary>
		public static float Range(float min, float max) => min + (float)numbers.NextDouble() * (max - min);
	}
}

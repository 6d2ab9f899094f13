// Stand-in for the Unity engine's vector math, in its conventions: left-handed, Y up, Euler
// angles applied Z, then X, then Y, in degrees. System.Numerics does the quaternion work.
using System;
using Numerics = System.Numerics;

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
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 left => new Vector3(-1, 0, 0);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);

		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Quaternion
	{
		readonly Numerics.Quaternion q;

		Quaternion(Numerics.Quaternion q)
		{
			this.q = q;
		}

		public static Quaternion identity => new Quaternion(Numerics.Quaternion.Identity);

		public static Quaternion Euler(float x, float y, float z) =>
			new Quaternion(Numerics.Quaternion.CreateFromYawPitchRoll(y / Mathf.Rad2Deg, x / Mathf.Rad2Deg, z / Mathf.Rad2Deg));

		public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

		public static Quaternion Inverse(Quaternion rotation) => new Quaternion(Numerics.Quaternion.Inverse(rotation.q));

		// Each angle in 0..360.
		public Vector3 eulerAngles
		{
			get
			{
				double x = q.X, y = q.Y, z = q.Z, w = q.W;
				double pitch = Math.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1));
				double yaw = Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				double roll = Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3(Degrees(pitch), Degrees(yaw), Degrees(roll));
			}
		}

		static float Degrees(double radians)
		{
			float d = (float)(radians * Mathf.Rad2Deg % 360);
			return d < 0 ? d + 360 : d;
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);

		public static Vector3 operator *(Quaternion rotation, Vector3 v)
		{
			var r = Numerics.Vector3.Transform(new Numerics.Vector3(v.x, v.y, v.z), rotation.q);
			return new Vector3(r.X, r.Y, r.Z);
		}
	}

	public static class Mathf
	{
		public const float Rad2Deg = 57.29578f;

		public static int FloorToInt(float f) => (int)Math.Floor(f);

		public static float Clamp01(float t) => t < 0 ? 0 : t > 1 ? 1 : t;

		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);

		// Takes the short way round.
		public static float LerpAngle(float a, float b, float t)
		{
			// The % operator keeps the sign, so a difference of exactly -180 stays -180 here: from
			// 270 to 90 this turns down. Unity's LerpAngle wraps into 0..360 first and turns +180
			// instead.
			float d = (b - a) % 360;
			if (d > 180)
				d -= 360;
			if (d < -180)
				d += 360;
			return a + d * Clamp01(t);
		}

		public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
	}
}

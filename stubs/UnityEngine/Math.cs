// Stand-in for the Unity engine (no registry serves it): the math types the scripts use.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public static float Distance (Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}
	}

	// Euler angles in degrees, turned about z, then x, then y, as in Unity.
	public struct Quaternion
	{
		const float Deg = 180 / MathF.PI;
		N.Quaternion q;

		public static Quaternion identity
		{
			get { return new Quaternion { q = N.Quaternion.Identity }; }
		}

		public static Quaternion LookRotation (Vector3 forward)
		{
			float flat = MathF.Sqrt(forward.x * forward.x + forward.z * forward.z);
			return Euler(new Vector3(-MathF.Atan2(forward.y, flat) * Deg, MathF.Atan2(forward.x, forward.z) * Deg, 0));
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t)
		{
			return new Quaternion { q = N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)) };
		}

		internal static Quaternion Euler (Vector3 e)
		{
			return new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(e.y / Deg, e.x / Deg, e.z / Deg) };
		}

		internal Vector3 ToEuler ()
		{
			float x = MathF.Asin(Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1, 1));
			float y = MathF.Atan2(2 * (q.X * q.Z + q.W * q.Y), 1 - 2 * (q.X * q.X + q.Y * q.Y));
			float z = MathF.Atan2(2 * (q.X * q.Y + q.W * q.Z), 1 - 2 * (q.X * q.X + q.Z * q.Z));
			return new Vector3((x * Deg + 360) % 360, (y * Deg + 360) % 360, (z * Deg + 360) % 360);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion { q = a.q * b.q };
		}

		public static Vector3 operator * (Quaternion a, Vector3 v)
		{
			N.Vector3 r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), a.q);
			return new Vector3(r.X, r.Y, r.Z);
		}
	}

	public struct Matrix4x4
	{
		internal Vector3 scale;

		public static Matrix4x4 Scale (Vector3 vector)
		{
			// Keeps only the scale vector, where Unity's Matrix4x4.Scale builds a full 4x4 scaling
			// matrix.
			return new Matrix4x4 { scale = vector };
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString ()
		{
			// Gives "x,y,width,height", unlike Unity's Rect, which prints labelled values such as
			// "(x:0.00, y:0.00, width:..., height:...)".
			return x + "," + y + "," + width + "," + height;
		}
	}

	// Values evenly spaced over the time 0 to 1, joined by straight lines.
	public class AnimationCurve
	{
		float[] values;

		/// <summary>
		/// Takes plain values, where Unity's AnimationCurve constructor takes Keyframe values with
		/// tangents and evaluates a smooth curve.
		/// </summary>
		public AnimationCurve (params float[] values)
		{
			this.values = values;
		}

		public float Evaluate (float time)
		{
			float at = Math.Clamp(time, 0, 1) * (values.Length - 1);
			int i = Math.Min((int)at, values.Length - 2);
			return values[i] + (values[i + 1] - values[i]) * (at - i);
		}
	}
}

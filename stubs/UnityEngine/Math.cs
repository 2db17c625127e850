// A plain stand-in for the Unity engine: vectors and rotations (+z forward, +x right, +y up).
using N = System.Numerics;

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

		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }
		public static Vector3 back { get { return new Vector3(0f, 0f, -1f); } }
		public static Vector3 left { get { return new Vector3(-1f, 0f, 0f); } }
		public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }

		public float magnitude { get { return Mathf.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		// Steps toward target by at most maxDistanceDelta, never past it.
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			var distance = (target - current).magnitude;
			if (distance <= maxDistanceDelta || distance == 0f)
				return target;
			return current + (target - current) * (maxDistanceDelta / distance);
		}

		// Mirrors a direction off the plane with the given normal.
		public static Vector3 Reflect(Vector3 inDirection, Vector3 inNormal)
		{
			var dot = inDirection.x * inNormal.x + inDirection.y * inNormal.y + inDirection.z * inNormal.z;
			return inDirection - inNormal * (2f * dot);
		}

		public override string ToString()
		{
			return System.FormattableString.Invariant($"({x:F1}, {y:F1}, {z:F1})");
		}
	}

	public struct Quaternion
	{
		N.Quaternion q;

		Quaternion(N.Quaternion q)
		{
			this.q = q;
		}

		public static Quaternion identity { get { return new Quaternion(N.Quaternion.Identity); } }

		// Degrees; turns about z, then x, then y. A positive turn about y takes forward toward +x.
		public static Quaternion Euler(float x, float y, float z)
		{
			const float radians = Mathf.PI / 180f;
			return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * radians, x * radians, z * radians));
		}

		// Faces along forward with up as +y.
		public static Quaternion LookRotation(Vector3 forward)
		{
			const float degrees = 180f / Mathf.PI;
			var ground = Mathf.Sqrt(forward.x * forward.x + forward.z * forward.z);
			return Euler(System.MathF.Atan2(-forward.y, ground) * degrees, System.MathF.Atan2(forward.x, forward.z) * degrees, 0f);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(a.q * b.q); }

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			var v = N.Vector3.Transform(new N.Vector3(point.x, point.y, point.z), rotation.q);
			return new Vector3(v.X, v.Y, v.Z);
		}
	}

	public static class Mathf
	{
		public const float PI = System.MathF.PI;
		public static float Sqrt(float f) { return System.MathF.Sqrt(f); }
		public static float Sin(float f) { return System.MathF.Sin(f); }
	}
}

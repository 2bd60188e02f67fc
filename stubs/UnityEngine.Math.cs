// Stand-in of the Unity engine (its math types): only the members that the game's scripts and the
// other stand-ins call. Unity itself can't be had here; see README.md.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float pX, float pY)
		{
			this.x = pX;
			this.y = pY;
		}

		public static implicit operator Vector2(Vector3 pVector)
		{
			return new Vector2(pVector.x, pVector.y);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public static readonly Vector3 zero = new Vector3(0f, 0f, 0f);
		public static readonly Vector3 up = new Vector3(0f, 1f, 0f);
		public static readonly Vector3 forward = new Vector3(0f, 0f, 1f);

		public Vector3(float pX, float pY, float pZ)
		{
			this.x = pX;
			this.y = pY;
			this.z = pZ;
		}

		public float magnitude
		{
			get { return (float)Math.Sqrt(Dot(this, this)); }
		}

		public Vector3 normalized
		{
			get
			{
				float length = this.magnitude;
				return length > 1E-05f ? this / length : zero;
			}
		}

		public static float Dot(Vector3 pA, Vector3 pB)
		{
			return pA.x * pB.x + pA.y * pB.y + pA.z * pB.z;
		}

		public static Vector3 Cross(Vector3 pA, Vector3 pB)
		{
			return new Vector3(pA.y * pB.z - pA.z * pB.y, pA.z * pB.x - pA.x * pB.z, pA.x * pB.y - pA.y * pB.x);
		}

		public static float Distance(Vector3 pA, Vector3 pB)
		{
			return (pA - pB).magnitude;
		}

		/// <summary>
		/// The unsigned angle in degrees, 0 to 180; 0 when either vector is zero.
		/// </summary>
		public static float Angle(Vector3 pFrom, Vector3 pTo)
		{
			float cos = Mathf.Clamp(Dot(pFrom.normalized, pTo.normalized), -1f, 1f);
			return (float)(Math.Acos(cos) * 180.0 / Math.PI);
		}

		public static Vector3 operator +(Vector3 pA, Vector3 pB)
		{
			return new Vector3(pA.x + pB.x, pA.y + pB.y, pA.z + pB.z);
		}

		public static Vector3 operator -(Vector3 pA, Vector3 pB)
		{
			return new Vector3(pA.x - pB.x, pA.y - pB.y, pA.z - pB.z);
		}

		public static Vector3 operator -(Vector3 pA)
		{
			return new Vector3(-pA.x, -pA.y, -pA.z);
		}

		public static Vector3 operator *(Vector3 pA, float pD)
		{
			return new Vector3(pA.x * pD, pA.y * pD, pA.z * pD);
		}

		public static Vector3 operator *(float pD, Vector3 pA)
		{
			return pA * pD;
		}

		public static Vector3 operator /(Vector3 pA, float pD)
		{
			return new Vector3(pA.x / pD, pA.y / pD, pA.z / pD);
		}

		public override string ToString()
		{
			return string.Format("({0:F2}, {1:F2}, {2:F2})", this.x, this.y, this.z);
		}
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public static readonly Quaternion identity = new Quaternion(0f, 0f, 0f, 1f);

		public Quaternion(float pX, float pY, float pZ, float pW)
		{
			this.x = pX;
			this.y = pY;
			this.z = pZ;
			this.w = pW;
		}

		public static Quaternion AngleAxis(float pAngle, Vector3 pAxis)
		{
			Vector3 vectorPart = pAxis.normalized * (float)Math.Sin(pAngle * Math.PI / 360.0);
			return new Quaternion(vectorPart.x, vectorPart.y, vectorPart.z, (float)Math.Cos(pAngle * Math.PI / 360.0));
		}

		/// <summary>
		/// Rotates about z, then x, then y, in degrees, as Unity does.
		/// </summary>
		public static Quaternion Euler(float pX, float pY, float pZ)
		{
			return AngleAxis(pY, Vector3.up) * AngleAxis(pX, new Vector3(1f, 0f, 0f)) * AngleAxis(pZ, Vector3.forward);
		}

		public static Quaternion Euler(Vector3 pEuler)
		{
			return Euler(pEuler.x, pEuler.y, pEuler.z);
		}

		public static Quaternion Inverse(Quaternion pRotation)
		{
			return new Quaternion(-pRotation.x, -pRotation.y, -pRotation.z, pRotation.w);
		}

		/// <summary>
		/// The rotation whose forward is pForward and whose up lies toward the world's up.
		/// </summary>
		public static Quaternion LookRotation(Vector3 pForward)
		{
			Vector3 f = pForward.normalized;
			if (f.magnitude == 0f)
			{
				// A zero forward gives identity here with no message; Unity also logs that the
				// look rotation viewing vector is zero.
				return identity;
			}
			Vector3 r = Vector3.Cross(Vector3.up, f).normalized;
			if (r.magnitude == 0f)
			{
				r = new Vector3(1f, 0f, 0f);
			}
			Vector3 u = Vector3.Cross(f, r);
			float trace = r.x + u.y + f.z;
			if (trace > 0f)
			{
				float s = (float)Math.Sqrt(trace + 1f) * 2f;
				return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4f);
			}
			if (r.x > u.y && r.x > f.z)
			{
				float s = (float)Math.Sqrt(1f + r.x - u.y - f.z) * 2f;
				return new Quaternion(s / 4f, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z)
			{
				float s = (float)Math.Sqrt(1f + u.y - r.x - f.z) * 2f;
				return new Quaternion((u.x + r.y) / s, s / 4f, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float s2 = (float)Math.Sqrt(1f + f.z - r.x - u.y) * 2f;
			return new Quaternion((f.x + r.z) / s2, (f.y + u.z) / s2, s2 / 4f, (r.y - u.x) / s2);
		}

		/// <summary>
		/// The Euler angles of Euler(), each 0 to 360.
		/// </summary>
		public Vector3 eulerAngles
		{
			get
			{
				float m12 = 2f * (this.y * this.z - this.w * this.x);
				float pitch;
				float yaw;
				float roll = 0f;
				if (Math.Abs(m12) > 0.9999f)
				{
					pitch = (float)Math.Asin(-Mathf.Clamp(m12, -1f, 1f));
					yaw = Mathf.Atan2(-2f * (this.x * this.z - this.w * this.y), 1f - 2f * (this.y * this.y + this.z * this.z));
				}
				else
				{
					pitch = (float)Math.Asin(-m12);
					yaw = Mathf.Atan2(2f * (this.x * this.z + this.w * this.y), 1f - 2f * (this.x * this.x + this.y * this.y));
					roll = Mathf.Atan2(2f * (this.x * this.y + this.w * this.z), 1f - 2f * (this.x * this.x + this.z * this.z));
				}
				return new Vector3(Degrees(pitch), Degrees(yaw), Degrees(roll));
			}
		}

		private static float Degrees(float pRadians)
		{
			float degrees = (float)(pRadians * 180.0 / Math.PI) % 360f;
			return degrees < 0f ? degrees + 360f : degrees;
		}

		public static Quaternion operator *(Quaternion pA, Quaternion pB)
		{
			return new Quaternion(pA.w * pB.x + pA.x * pB.w + pA.y * pB.z - pA.z * pB.y, pA.w * pB.y - pA.x * pB.z + pA.y * pB.w + pA.z * pB.x, pA.w * pB.z + pA.x * pB.y - pA.y * pB.x + pA.z * pB.w, pA.w * pB.w - pA.x * pB.x - pA.y * pB.y - pA.z * pB.z);
		}

		public static Vector3 operator *(Quaternion pRotation, Vector3 pPoint)
		{
			Vector3 axis = new Vector3(pRotation.x, pRotation.y, pRotation.z);
			Vector3 t = 2f * Vector3.Cross(axis, pPoint);
			return pPoint + pRotation.w * t + Vector3.Cross(axis, t);
		}
	}

	public static class Mathf
	{
		public const float Rad2Deg = 57.29578f;

		/// <summary>
		/// 1 for zero and above, -1 below, as Unity's is.
		/// </summary>
		public static float Sign(float pF)
		{
			return pF >= 0f ? 1f : -1f;
		}

		public static float Clamp(float pValue, float pMin, float pMax)
		{
			return Math.Min(Math.Max(pValue, pMin), pMax);
		}

		public static float Pow(float pF, float pP)
		{
			return (float)Math.Pow(pF, pP);
		}

		public static float Sin(float pF)
		{
			return (float)Math.Sin(pF);
		}

		public static float Atan2(float pY, float pX)
		{
			return (float)Math.Atan2(pY, pX);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public static readonly Color red = new Color(1f, 0f, 0f, 1f);
		public static readonly Color magenta = new Color(1f, 0f, 1f, 1f);

		public Color(float pR, float pG, float pB, float pA)
		{
			this.r = pR;
			this.g = pG;
			this.b = pB;
			this.a = pA;
		}
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random();

		public static float Range(float pMin, float pMax)
		{
			// The result is never pMax, since NextDouble stays below 1; Unity's float Range can
			// return either bound.
			return pMin + (float)random.NextDouble() * (pMax - pMin);
		}
	}
}

// Stand-in for the Unity engine: Matrix4x4 (transformation matrices).
namespace UnityEngine
{
	using System;

	/// <summary>A 4x4 matrix; mRC is row R, column C; points are column vectors.</summary>
	[Serializable]
	public struct Matrix4x4
	{
		#region Fields

		public float m00, m01, m02, m03;

		public float m10, m11, m12, m13;

		public float m20, m21, m22, m23;

		public float m30, m31, m32, m33;

		#endregion

		#region Operators

		public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
		{
			float[] x = a.ToArray();
			float[] y = b.ToArray();
			float[] p = new float[16];
			for (int r = 0; r < 4; r++)
			{
				for (int c = 0; c < 4; c++)
				{
					p[r * 4 + c] = x[r * 4] * y[c] + x[r * 4 + 1] * y[4 + c] + x[r * 4 + 2] * y[8 + c] + x[r * 4 + 3] * y[12 + c];
				}
			}

			return FromArray(p);
		}

		#endregion

		#region Public methods

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
		{
			Vector3 ax = q * new Vector3(s.x, 0f, 0f);
			Vector3 ay = q * new Vector3(0f, s.y, 0f);
			Vector3 az = q * new Vector3(0f, 0f, s.z);
			return new Matrix4x4
			{
				m00 = ax.x, m01 = ay.x, m02 = az.x, m03 = pos.x,
				m10 = ax.y, m11 = ay.y, m12 = az.y, m13 = pos.y,
				m20 = ax.z, m21 = ay.z, m22 = az.z, m23 = pos.z,
				m33 = 1f,
			};
		}

		public Vector3 MultiplyPoint(Vector3 p)
		{
			Vector3 v = this.MultiplyPoint3x4(p);
			float w = this.m30 * p.x + this.m31 * p.y + this.m32 * p.z + this.m33;
			return w == 1f || w == 0f ? v : v / w;
		}

		public Vector3 MultiplyPoint3x4(Vector3 p)
		{
			return new Vector3(
				this.m00 * p.x + this.m01 * p.y + this.m02 * p.z + this.m03,
				this.m10 * p.x + this.m11 * p.y + this.m12 * p.z + this.m13,
				this.m20 * p.x + this.m21 * p.y + this.m22 * p.z + this.m23);
		}

		#endregion

		#region Private methods

		private float[] ToArray()
		{
			return new[] { this.m00, this.m01, this.m02, this.m03, this.m10, this.m11, this.m12, this.m13, this.m20, this.m21, this.m22, this.m23, this.m30, this.m31, this.m32, this.m33 };
		}

		private static Matrix4x4 FromArray(float[] a)
		{
			return new Matrix4x4
			{
				m00 = a[0], m01 = a[1], m02 = a[2], m03 = a[3],
				m10 = a[4], m11 = a[5], m12 = a[6], m13 = a[7],
				m20 = a[8], m21 = a[9], m22 = a[10], m23 = a[11],
				m30 = a[12], m31 = a[13], m32 = a[14], m33 = a[15],
			};
		}

		#endregion
	}
}

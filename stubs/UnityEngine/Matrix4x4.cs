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

		#region Public methods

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
	}
}

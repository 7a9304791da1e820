// Stand-in for the Unity engine: Vector3 (3D vector maths with Unity's float semantics).
namespace UnityEngine
{
	using System;
	using System.Globalization;

	/// <summary>
	/// A 3D vector.
	/// </summary>
	[Serializable]
	public struct Vector3
	{
		#region Fields

		/// <summary>The x component.</summary>
		public float x;

		/// <summary>The y component.</summary>
		public float y;

		/// <summary>The z component.</summary>
		public float z;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates a vector.
		/// </summary>
		/// <param name="x">The x component.</param>
		/// <param name="y">The y component.</param>
		/// <param name="z">The z component.</param>
		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		#endregion

		#region Properties

		/// <summary>Gets (0, 0, 0).</summary>
		public static Vector3 zero
		{
			get { return new Vector3(0f, 0f, 0f); }
		}

		/// <summary>Gets (0, 0, 1).</summary>
		public static Vector3 forward
		{
			get { return new Vector3(0f, 0f, 1f); }
		}

		/// <summary>
		/// Gets the length.
		/// </summary>
		public float magnitude
		{
			get { return (float)Math.Sqrt((double)this.x * this.x + (double)this.y * this.y + (double)this.z * this.z); }
		}

		/// <summary>
		/// Gets the vector with length 1, or zero when the length is 1e-5 or less.
		/// </summary>
		public Vector3 normalized
		{
			get
			{
				float m = this.magnitude;
				return m > 1e-5f ? this / m : zero;
			}
		}

		#endregion

		#region Operators

		/// <summary>Adds.</summary>
		/// <param name="a">The first vector.</param>
		/// <param name="b">The second vector.</param>
		/// <returns>The sum.</returns>
		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		/// <summary>Subtracts.</summary>
		/// <param name="a">The first vector.</param>
		/// <param name="b">The second vector.</param>
		/// <returns>The difference.</returns>
		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		/// <summary>Scales.</summary>
		/// <param name="a">The vector.</param>
		/// <param name="d">The factor.</param>
		/// <returns>The product.</returns>
		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		/// <summary>Scales.</summary>
		/// <param name="d">The factor.</param>
		/// <param name="a">The vector.</param>
		/// <returns>The product.</returns>
		public static Vector3 operator *(float d, Vector3 a)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		/// <summary>Divides.</summary>
		/// <param name="a">The vector.</param>
		/// <param name="d">The divisor.</param>
		/// <returns>The quotient.</returns>
		public static Vector3 operator /(Vector3 a, float d)
		{
			return new Vector3(a.x / d, a.y / d, a.z / d);
		}

		/// <summary>Drops z.</summary>
		/// <param name="v">The vector.</param>
		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}

		#endregion

		#region Public methods

		/// <summary>
		/// The cross product.
		/// </summary>
		/// <param name="a">The first vector.</param>
		/// <param name="b">The second vector.</param>
		/// <returns>The cross product.</returns>
		public static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		/// <summary>
		/// The distance between two points.
		/// </summary>
		/// <param name="a">The first point.</param>
		/// <param name="b">The second point.</param>
		/// <returns>The distance.</returns>
		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		/// <summary>
		/// The dot product.
		/// </summary>
		/// <param name="a">The first vector.</param>
		/// <param name="b">The second vector.</param>
		/// <returns>The dot product.</returns>
		public static float Dot(Vector3 a, Vector3 b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		/// <summary>
		/// Linear interpolation with t clamped to [0, 1].
		/// </summary>
		/// <param name="a">The start.</param>
		/// <param name="b">The end.</param>
		/// <param name="t">The fraction.</param>
		/// <returns>The point.</returns>
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return LerpUnclamped(a, b, Mathf.Clamp01(t));
		}

		/// <summary>
		/// Linear interpolation (or extrapolation) without clamping t.
		/// </summary>
		/// <param name="a">The start.</param>
		/// <param name="b">The end.</param>
		/// <param name="t">The fraction.</param>
		/// <returns>The point.</returns>
		public static Vector3 LerpUnclamped(Vector3 a, Vector3 b, float t)
		{
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		/// <summary>
		/// Component-wise product.
		/// </summary>
		/// <param name="a">The first vector.</param>
		/// <param name="b">The second vector.</param>
		/// <returns>The product.</returns>
		public static Vector3 Scale(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		}

		/// <summary>
		/// Unity's text form, e.g. "(1.0, 2.0, 3.0)".
		/// </summary>
		/// <returns>The text.</returns>
		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", this.x, this.y, this.z);
		}

		#endregion
	}
}

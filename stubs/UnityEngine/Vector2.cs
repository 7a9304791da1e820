// Stand-in for the Unity engine: Vector2 (2D vector).
namespace UnityEngine
{
	using System;
	using System.Globalization;

	/// <summary>
	/// A 2D vector.
	/// </summary>
	[Serializable]
	public struct Vector2
	{
		#region Fields

		/// <summary>The x component.</summary>
		public float x;

		/// <summary>The y component.</summary>
		public float y;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates a vector.
		/// </summary>
		/// <param name="x">The x component.</param>
		/// <param name="y">The y component.</param>
		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		#endregion

		#region Operators

		/// <summary>Adds.</summary>
		/// <param name="a">The first vector.</param>
		/// <param name="b">The second vector.</param>
		/// <returns>The sum.</returns>
		public static Vector2 operator +(Vector2 a, Vector2 b)
		{
			return new Vector2(a.x + b.x, a.y + b.y);
		}

		/// <summary>Adds z = 0.</summary>
		/// <param name="v">The vector.</param>
		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0f);
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Linear interpolation with t clamped to [0, 1].
		/// </summary>
		/// <param name="a">The start.</param>
		/// <param name="b">The end.</param>
		/// <param name="t">The fraction.</param>
		/// <returns>The point.</returns>
		public static Vector2 Lerp(Vector2 a, Vector2 b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
		}

		/// <summary>
		/// Unity's text form, e.g. "(1.0, 2.0)".
		/// </summary>
		/// <returns>The text.</returns>
		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", this.x, this.y);
		}

		#endregion
	}
}

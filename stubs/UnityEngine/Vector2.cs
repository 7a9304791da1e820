// Stand-in for the Unity engine: Vector2 (2D vector).
namespace UnityEngine
{
	using System;
	using System.Globalization;

	/// <summary>A 2D vector.</summary>
	[Serializable]
	public struct Vector2
	{
		#region Fields

		public float x;

		public float y;

		#endregion

		#region Constructors

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		#endregion

		#region Operators

		public static Vector2 operator +(Vector2 a, Vector2 b)
		{
			return new Vector2(a.x + b.x, a.y + b.y);
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0f);
		}

		#endregion

		#region Public methods

		public static Vector2 Lerp(Vector2 a, Vector2 b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", this.x, this.y);
		}

		#endregion
	}
}

// Stand-in for the Unity engine: Color (RGBA floats).
namespace UnityEngine
{
	using System;
	using System.Globalization;

	/// <summary>
	/// A colour with float components.
	/// </summary>
	[Serializable]
	public struct Color
	{
		#region Fields

		/// <summary>Red.</summary>
		public float r;

		/// <summary>Green.</summary>
		public float g;

		/// <summary>Blue.</summary>
		public float b;

		/// <summary>Alpha.</summary>
		public float a;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates a colour.
		/// </summary>
		/// <param name="r">Red.</param>
		/// <param name="g">Green.</param>
		/// <param name="b">Blue.</param>
		/// <param name="a">Alpha.</param>
		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets opaque white.
		/// </summary>
		public static Color white
		{
			get { return new Color(1f, 1f, 1f, 1f); }
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Linear interpolation with t clamped to [0, 1].
		/// </summary>
		/// <param name="a">The start.</param>
		/// <param name="b">The end.</param>
		/// <param name="t">The fraction.</param>
		/// <returns>The colour.</returns>
		public static Color Lerp(Color a, Color b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		/// <summary>
		/// Unity's text form, e.g. "RGBA(1.000, 1.000, 1.000, 1.000)".
		/// </summary>
		/// <returns>The text.</returns>
		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", this.r, this.g, this.b, this.a);
		}

		#endregion
	}
}

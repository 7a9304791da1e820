// Stand-in for the Unity engine: Color (RGBA floats).
namespace UnityEngine
{
	using System;
	using System.Globalization;

	/// <summary>A colour with float components.</summary>
	[Serializable]
	public struct Color
	{
		#region Fields

		public float r;

		public float g;

		public float b;

		public float a;

		#endregion

		#region Constructors

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		#endregion

		#region Properties

		public static Color white
		{
			get { return new Color(1f, 1f, 1f, 1f); }
		}

		#endregion

		#region Public methods

		public static Color Lerp(Color a, Color b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", this.r, this.g, this.b, this.a);
		}

		#endregion
	}
}

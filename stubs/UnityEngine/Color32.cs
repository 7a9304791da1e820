// Stand-in for the Unity engine: Color32 (RGBA bytes).
namespace UnityEngine
{
	using System;

	/// <summary>
	/// A colour with byte components.
	/// </summary>
	[Serializable]
	public struct Color32
	{
		#region Fields

		/// <summary>Red.</summary>
		public byte r;

		/// <summary>Green.</summary>
		public byte g;

		/// <summary>Blue.</summary>
		public byte b;

		/// <summary>Alpha.</summary>
		public byte a;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates a colour.
		/// </summary>
		/// <param name="r">Red.</param>
		/// <param name="g">Green.</param>
		/// <param name="b">Blue.</param>
		/// <param name="a">Alpha.</param>
		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		#endregion

		#region Operators

		/// <summary>
		/// The colour with components from 0 to 1.
		/// </summary>
		/// <param name="c">The colour.</param>
		public static implicit operator Color(Color32 c)
		{
			return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		}

		#endregion
	}
}

// Stand-in for the Unity engine: Color32 (RGBA bytes).
namespace UnityEngine
{
	using System;

	/// <summary>A colour with byte components.</summary>
	[Serializable]
	public struct Color32
	{
		#region Fields

		public byte r;

		public byte g;

		public byte b;

		public byte a;

		#endregion

		#region Operators

		public static implicit operator Color(Color32 c)
		{
			return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		}

		#endregion
	}
}

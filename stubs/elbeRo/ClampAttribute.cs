// Stand-in for the maker's framework (elbeRo): Clamp, an inspector limit for a number field.
using System;

namespace elbeRo
{
	/// <summary>Keeps a number field within [min, max] in the inspector. At runtime it is plain.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class ClampAttribute : Attribute
	{
		#region Constructors
		public ClampAttribute(float min, float max)
		{
		}
		#endregion
	}
}

// Stand-in for the maker's framework (elbeRo): MinMaxRange, the slider limits of a MinMaxInt/MinMaxFloat field.
using System;

namespace elbeRo
{
	/// <summary>Gives the slider limits with which the inspector edits a MinMaxInt or MinMaxFloat. At runtime it is plain.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class MinMaxRangeAttribute : Attribute
	{
		#region Constructors
		public MinMaxRangeAttribute(float min, float max)
		{
		}
		#endregion
	}
}

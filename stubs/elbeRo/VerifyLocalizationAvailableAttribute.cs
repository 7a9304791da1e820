// Stand-in for the maker's framework (elbeRo): VerifyLocalizationAvailable, an editor check that a loca id exists.
using System;

namespace elbeRo
{
	/// <summary>Marks a string holding a loca id that must exist in the strings. The check belongs to the editor; at runtime it is plain.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class VerifyLocalizationAvailableAttribute : Attribute
	{
	}
}

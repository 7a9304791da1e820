// Stand-in for the maker's framework (elbeRo): VerifyNotNullOrEmpty, an editor check that a string or array has content.
using System;

namespace elbeRo
{
	/// <summary>Marks a string or array that must not be null or empty. The check belongs to the editor; at runtime it is plain.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class VerifyNotNullOrEmptyAttribute : Attribute
	{
	}
}

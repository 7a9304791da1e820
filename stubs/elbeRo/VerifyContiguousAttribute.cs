// Stand-in for the maker's framework (elbeRo): elbeRo.VerifyContiguous, an editor check that a list has no gaps.
using System;

namespace elbeRo
{
	/// <summary>Marks a list or array that must hold no null entries. The check belongs to the editor; at runtime it is plain. (The global VerifyContiguousAttribute is the same for files without elbeRo.)</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class VerifyContiguousAttribute : Attribute
	{
	}
}

// Stand-in for the maker's framework (elbeRo): VerifyContiguous (global copy), an editor check that a list has no gaps.
using System;

/// <summary>Marks a list or array that must hold no null entries. The check belongs to the editor; at runtime it is plain. (elbeRo.VerifyContiguousAttribute is the same for files that name it so.)</summary>
[AttributeUsage(AttributeTargets.Field)]
public sealed class VerifyContiguousAttribute : Attribute
{
}

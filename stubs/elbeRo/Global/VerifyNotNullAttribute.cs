// Stand-in for the maker's framework (elbeRo): VerifyNotNull, an editor check that a field is assigned.
using System;

/// <summary>Marks a field that must be assigned. The check belongs to the editor; at runtime it is plain.</summary>
[AttributeUsage(AttributeTargets.Field)]
public sealed class VerifyNotNullAttribute : Attribute
{
}

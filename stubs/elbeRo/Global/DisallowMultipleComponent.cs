// Stand-in for the maker's framework (elbeRo): DisallowMultipleComponent, an editor rule against a second component of a type.
using System;

/// <summary>Forbids a second component of the given type (the class itself when none is given) in the owner. The rule belongs to the editor; at runtime it is plain.</summary>
[AttributeUsage(AttributeTargets.Class, Inherited = true)]
public sealed class DisallowMultipleComponent : Attribute
{
	#region Constructors
	public DisallowMultipleComponent()
	{
	}

	public DisallowMultipleComponent(Type type)
	{
	}
	#endregion
}

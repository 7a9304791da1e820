// Stand-in for the maker's framework (elbeRo.Statemachine): ParameterAttribute, marks how an action field uses a parameter.
namespace elbeRo.Statemachine
{
	using System;

	/// <summary>On a <see cref="GameObjectParameter"/> field of an action or condition: with <see cref="Optional"/> the named controller parameter may be missing. The check belongs to the editor; at runtime it is plain.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class ParameterAttribute : Attribute
	{
		public bool Optional { get; set; }
	}
}

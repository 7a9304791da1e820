// Stand-in for the maker's framework (elbeRo): AnimatorState, an inspector picker for an Animator state name.
using System;

namespace elbeRo.Attributes
{
	/// <summary>Picks an Animator state name of the object in the sibling field <see cref="Target"/>. At runtime it is plain.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class AnimatorStateAttribute : Attribute
	{
		#region Properties
		public string Target { get; set; }
		#endregion
	}
}

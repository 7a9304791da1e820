// Stand-in for the maker's framework (elbeRo): AnimatorParameter, an inspector picker for an Animator parameter name.
using System;
using UnityEngine;

namespace elbeRo.Attributes
{
	/// <summary>Picks an Animator parameter name of the given type on the object in the sibling field <see cref="Target"/>. At runtime it is plain.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class AnimatorParameterAttribute : Attribute
	{
		#region Constructors
		public AnimatorParameterAttribute(AnimatorControllerParameterType type)
		{
		}
		#endregion

		#region Properties
		public string Target { get; set; }
		#endregion
	}
}

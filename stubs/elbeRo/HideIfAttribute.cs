// Stand-in for the maker's framework (elbeRo): HideIf, an inspector rule hiding a field by a sibling bool.
using System;

namespace elbeRo
{
	/// <summary>Hides the field in the inspector while the named sibling field has the given value. At runtime it is plain.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideIfAttribute : Attribute
	{
		#region Constructors
		public HideIfAttribute(string fieldName, bool value)
		{
		}
		#endregion
	}
}

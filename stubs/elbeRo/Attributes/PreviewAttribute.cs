// Stand-in for the maker's framework (elbeRo): Preview, an inspector preview of an asset field.
using System;

namespace elbeRo.Attributes
{
	/// <summary>Shows a preview of the asset in the field, drawn as the given type. At runtime it is plain.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class PreviewAttribute : Attribute
	{
		#region Constructors
		public PreviewAttribute(Type type)
		{
		}
		#endregion
	}
}

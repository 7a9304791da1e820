// Stand-in for the maker's framework (elbeRo): elbeRo.Attributes.Guid, an editor filler of a new GUID.
using System;

namespace elbeRo.Attributes
{
	/// <summary>Fills a string field with a new GUID in the editor. At runtime it is plain.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class GuidAttribute : Attribute
	{
	}
}

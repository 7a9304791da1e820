// Stand-in for the maker's framework (elbeRo): elbeRo.Attributes.TimeSpan, an inspector editor for seconds as a time span.
using System;

namespace elbeRo.Attributes
{
	/// <summary>Edits a float of seconds as a time span in the inspector. At runtime it is plain.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class TimeSpanAttribute : Attribute
	{
	}
}

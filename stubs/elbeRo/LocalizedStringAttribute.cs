// Stand-in for the maker's framework (elbeRo): LocalizedString, an inspector picker for loca ids.
using UnityEngine;

namespace elbeRo
{
	/// <summary>Draws a string field holding a loca id with an id picker. At runtime it is plain.</summary>
	public sealed class LocalizedStringAttribute : PropertyAttribute
	{
	}
}

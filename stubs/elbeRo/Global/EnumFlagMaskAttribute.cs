// Stand-in for the maker's framework (elbeRo): EnumFlagMask, an inspector drawer for flag enums.
using UnityEngine;

/// <summary>Draws a flags enum as a mask field in the inspector. At runtime it is plain.</summary>
public sealed class EnumFlagMaskAttribute : PropertyAttribute
{
}

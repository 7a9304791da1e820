// Stand-in for the Unity engine: Font (a font asset; no glyphs are kept).
namespace UnityEngine
{
	/// <summary>A font.</summary>
	public sealed class Font : Object
	{
	}
}

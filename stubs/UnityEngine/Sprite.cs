// Stand-in for the Unity engine: Sprite (a 2D image asset; no pixels are kept).
namespace UnityEngine
{
	/// <summary>A sprite.</summary>
	public sealed class Sprite : Object
	{
	}
}

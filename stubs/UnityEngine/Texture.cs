// Stand-in for the Unity engine: Texture (an image asset; no pixels are kept).
namespace UnityEngine
{
	/// <summary>Base class of textures.</summary>
	public class Texture : Object
	{
	}
}

// Stand-in for the Unity engine: Texture2D (an image asset; no pixels are kept).
namespace UnityEngine
{
	/// <summary>A 2D texture.</summary>
	public class Texture2D : Texture
	{
	}
}

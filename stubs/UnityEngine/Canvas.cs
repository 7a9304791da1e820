// Stand-in for the Unity engine: Canvas (the root of a UI; nothing drawn).
namespace UnityEngine
{
	/// <summary>The root of a UI.</summary>
	public sealed class Canvas : Behaviour
	{
	}
}

// Stand-in for the Unity engine: WaitForEndOfFrame (a coroutine wait until the frame's end).
namespace UnityEngine
{
	/// <summary>Yielded by a coroutine to resume at the end of the frame, after LateUpdate.</summary>
	public sealed class WaitForEndOfFrame
	{
	}
}

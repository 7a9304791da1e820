// Stand-in for the Unity engine: Coroutine (the handle StartCoroutine returns).
namespace UnityEngine
{
	/// <summary>A running coroutine, as returned by MonoBehaviour.StartCoroutine; pass it to StopCoroutine.</summary>
	public sealed class Coroutine
	{
		internal Coroutine()
		{
		}
	}
}

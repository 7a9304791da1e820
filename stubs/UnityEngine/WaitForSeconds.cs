// Stand-in for the Unity engine: WaitForSeconds (a coroutine wait in simulated time).
namespace UnityEngine
{
	/// <summary>Yielded by a coroutine to wait the given simulated time.</summary>
	public sealed class WaitForSeconds
	{
		public WaitForSeconds(float seconds)
		{
			this.Seconds = seconds;
		}

		internal float Seconds { get; }
	}
}

// Stand-in for the Unity engine: WaitForSeconds (a coroutine wait in simulated time).
namespace UnityEngine
{
	/// <summary>
	/// Yielded by a coroutine to wait the given simulated time.
	/// </summary>
	public sealed class WaitForSeconds
	{
		/// <summary>
		/// Creates the wait.
		/// </summary>
		/// <param name="seconds">The time to wait.</param>
		public WaitForSeconds(float seconds)
		{
			this.Seconds = seconds;
		}

		/// <summary>
		/// Gets the time to wait (internal, as in Unity; read by coroutine runners in this assembly).
		/// </summary>
		internal float Seconds { get; }
	}
}

// Stand-in for the Unity engine: Animator (calls are accepted; nothing is animated).
namespace UnityEngine
{
	/// <summary>
	/// Plays animation states; here its calls do nothing.
	/// </summary>
	public class Animator : Behaviour
	{
		#region Public methods

		/// <summary>
		/// Plays a state (no effect).
		/// </summary>
		/// <param name="stateName">The state.</param>
		public void Play(string stateName)
		{
		}

		/// <summary>
		/// Sets a trigger (no effect).
		/// </summary>
		/// <param name="name">The trigger.</param>
		public void SetTrigger(string name)
		{
		}

		#endregion
	}
}

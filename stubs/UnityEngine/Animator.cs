// Stand-in for the Unity engine: Animator (calls are accepted; nothing is animated).
namespace UnityEngine
{
	/// <summary>Plays animation states; here its calls do nothing.</summary>
	public class Animator : Behaviour
	{
		#region Public methods

		public void Play(string stateName)
		{
		}

		public void SetTrigger(string name)
		{
		}

		#endregion
	}
}

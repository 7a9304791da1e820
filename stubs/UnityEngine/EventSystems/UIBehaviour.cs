// Stand-in for the Unity engine: UIBehaviour (base of UI and event system components).
namespace UnityEngine.EventSystems
{
	/// <summary>
	/// Base of UI components.
	/// </summary>
	public abstract class UIBehaviour : MonoBehaviour
	{
		#region MonoBehaviour

		/// <summary>
		/// On enable.
		/// </summary>
		protected virtual void OnEnable()
		{
		}

		/// <summary>
		/// On disable.
		/// </summary>
		protected virtual void OnDisable()
		{
		}

		#endregion
	}
}

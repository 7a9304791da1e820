// Stand-in for the Unity engine: UIBehaviour (base of UI and event system components).
namespace UnityEngine.EventSystems
{
	/// <summary>Base of UI components.</summary>
	public abstract class UIBehaviour : MonoBehaviour
	{
		#region MonoBehaviour

		protected virtual void OnEnable()
		{
		}

		protected virtual void OnDisable()
		{
		}

		#endregion
	}
}

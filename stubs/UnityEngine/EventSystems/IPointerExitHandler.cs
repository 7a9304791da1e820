// Stand-in for the Unity engine: IPointerExitHandler (pointer event interface, called by EngineHost's pointer dispatch).
namespace UnityEngine.EventSystems
{
	/// <summary>
	/// Receives the pointer leaving.
	/// </summary>
	public interface IPointerExitHandler : IEventSystemHandler
	{
		/// <summary>
		/// Called when the pointer leaves the object.
		/// </summary>
		/// <param name="eventData">The pointer event.</param>
		void OnPointerExit(PointerEventData eventData);
	}
}

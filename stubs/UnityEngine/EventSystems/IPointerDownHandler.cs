// Stand-in for the Unity engine: IPointerDownHandler (pointer event interface, called by EngineHost's pointer dispatch).
namespace UnityEngine.EventSystems
{
	/// <summary>
	/// Receives pointer presses.
	/// </summary>
	public interface IPointerDownHandler : IEventSystemHandler
	{
		/// <summary>
		/// Called when the pointer is pressed on the object.
		/// </summary>
		/// <param name="eventData">The pointer event.</param>
		void OnPointerDown(PointerEventData eventData);
	}
}

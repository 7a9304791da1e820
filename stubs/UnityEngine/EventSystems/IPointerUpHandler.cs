// Stand-in for the Unity engine: IPointerUpHandler (pointer event interface, called by EngineHost's pointer dispatch).
namespace UnityEngine.EventSystems
{
	/// <summary>
	/// Receives pointer releases.
	/// </summary>
	public interface IPointerUpHandler : IEventSystemHandler
	{
		/// <summary>
		/// Called when the pointer that pressed the object is released.
		/// </summary>
		/// <param name="eventData">The pointer event.</param>
		void OnPointerUp(PointerEventData eventData);
	}
}

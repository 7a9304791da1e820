// Stand-in for the Unity engine: IBeginDragHandler (pointer event interface, called by EngineHost's pointer dispatch).
namespace UnityEngine.EventSystems
{
	/// <summary>
	/// Receives the start of a drag.
	/// </summary>
	public interface IBeginDragHandler : IEventSystemHandler
	{
		/// <summary>
		/// Called when a drag starts on the object.
		/// </summary>
		/// <param name="eventData">The pointer event.</param>
		void OnBeginDrag(PointerEventData eventData);
	}
}

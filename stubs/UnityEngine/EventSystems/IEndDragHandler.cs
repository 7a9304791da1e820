// Stand-in for the Unity engine: IEndDragHandler (pointer event interface, called by EngineHost's pointer dispatch).
namespace UnityEngine.EventSystems
{
	/// <summary>
	/// Receives the end of a drag.
	/// </summary>
	public interface IEndDragHandler : IEventSystemHandler
	{
		/// <summary>
		/// Called when the drag of the object ends.
		/// </summary>
		/// <param name="eventData">The pointer event.</param>
		void OnEndDrag(PointerEventData eventData);
	}
}

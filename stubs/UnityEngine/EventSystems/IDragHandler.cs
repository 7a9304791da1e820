// Stand-in for the Unity engine: IDragHandler (pointer event interface, called by EngineHost's pointer dispatch).
namespace UnityEngine.EventSystems
{
	/// <summary>
	/// Receives drag moves.
	/// </summary>
	public interface IDragHandler : IEventSystemHandler
	{
		/// <summary>
		/// Called when the pointer moves during a drag of the object.
		/// </summary>
		/// <param name="eventData">The pointer event.</param>
		void OnDrag(PointerEventData eventData);
	}
}

// Stand-in for the Unity engine: IPointerClickHandler (pointer event interface, called by EngineHost's pointer dispatch).
namespace UnityEngine.EventSystems
{
	/// <summary>
	/// Receives pointer clicks.
	/// </summary>
	public interface IPointerClickHandler : IEventSystemHandler
	{
		/// <summary>
		/// Called when the pointer is pressed and released on the object.
		/// </summary>
		/// <param name="eventData">The pointer event.</param>
		void OnPointerClick(PointerEventData eventData);
	}
}

// Stand-in for the Unity engine: IPointerEnterHandler (pointer event interface, called by EngineHost's pointer dispatch).
namespace UnityEngine.EventSystems
{
	/// <summary>
	/// Receives the pointer entering.
	/// </summary>
	public interface IPointerEnterHandler : IEventSystemHandler
	{
		/// <summary>
		/// Called when the pointer enters the object.
		/// </summary>
		/// <param name="eventData">The pointer event.</param>
		void OnPointerEnter(PointerEventData eventData);
	}
}

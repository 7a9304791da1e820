// Stand-in for the Unity engine: IDropHandler (pointer event interface, called by EngineHost's pointer dispatch).
namespace UnityEngine.EventSystems
{
	/// <summary>
	/// Receives drops.
	/// </summary>
	public interface IDropHandler : IEventSystemHandler
	{
		/// <summary>
		/// Called when a drag is released over the object.
		/// </summary>
		/// <param name="eventData">The pointer event.</param>
		void OnDrop(PointerEventData eventData);
	}
}

// Stand-in for the Unity engine: IBeginDragHandler (pointer event interface, called by EngineHost's pointer dispatch).
namespace UnityEngine.EventSystems
{
	/// <summary>Receives the start of a drag.</summary>
	public interface IBeginDragHandler : IEventSystemHandler
	{
		void OnBeginDrag(PointerEventData eventData);
	}
}

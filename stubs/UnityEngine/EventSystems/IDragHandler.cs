// Stand-in for the Unity engine: IDragHandler (pointer event interface, called by EngineHost's pointer dispatch).
namespace UnityEngine.EventSystems
{
	/// <summary>Receives drag moves.</summary>
	public interface IDragHandler : IEventSystemHandler
	{
		void OnDrag(PointerEventData eventData);
	}
}

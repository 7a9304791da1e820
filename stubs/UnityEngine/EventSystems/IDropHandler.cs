// Stand-in for the Unity engine: IDropHandler (pointer event interface, called by EngineHost's pointer dispatch).
namespace UnityEngine.EventSystems
{
	/// <summary>Receives drops.</summary>
	public interface IDropHandler : IEventSystemHandler
	{
		void OnDrop(PointerEventData eventData);
	}
}

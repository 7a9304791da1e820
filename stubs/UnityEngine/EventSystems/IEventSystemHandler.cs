// Stand-in for the Unity engine: IEventSystemHandler (base of the pointer event interfaces).
namespace UnityEngine.EventSystems
{
	/// <summary>Base interface of event handlers.</summary>
	public interface IEventSystemHandler
	{
	}
}

// Stand-in for the Unity engine: BaseInputModule (an event system's input source).
namespace UnityEngine.EventSystems
{
	/// <summary>Base of input modules; the event system's first enabled module on its object is the current one.</summary>
	public abstract class BaseInputModule : UIBehaviour
	{
	}
}

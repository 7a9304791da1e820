// Stand-in for the Unity engine: LayoutGroup (base of UI layouts; nothing is laid out).
namespace UnityEngine.UI
{
	using UnityEngine.EventSystems;

	/// <summary>Arranges its children; here it only marks the parent of rows.</summary>
	public abstract class LayoutGroup : UIBehaviour
	{
	}
}

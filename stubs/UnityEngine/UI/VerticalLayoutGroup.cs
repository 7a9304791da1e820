// Stand-in for the Unity engine: VerticalLayoutGroup (a layout group the scene places; nothing is laid out).
namespace UnityEngine.UI
{
	/// <summary>Stacks its children vertically; here only the parent of rows.</summary>
	public class VerticalLayoutGroup : LayoutGroup
	{
	}
}

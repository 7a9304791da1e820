// Stand-in for the Unity engine: ScrollRect (a scroll view; its position stored, nothing scrolls).
namespace UnityEngine.UI
{
	using UnityEngine.EventSystems;

	/// <summary>A scroll view.</summary>
	public class ScrollRect : UIBehaviour
	{
		#region Properties

		public float horizontalNormalizedPosition { get; set; }

		#endregion
	}
}

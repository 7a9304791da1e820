// Stand-in for the Unity engine: PointerEventData (one pointer's state during a click or drag).
namespace UnityEngine.EventSystems
{
	/// <summary>The state of a pointer, passed to the handlers.</summary>
	public class PointerEventData
	{
		#region Properties

		public RaycastResult pointerCurrentRaycast { get; set; }

		public GameObject pointerEnter { get; set; }

		public GameObject pointerPress { get; set; }

		public GameObject pointerDrag { get; set; }

		public bool dragging { get; set; }

		public bool eligibleForClick { get; set; }

		#endregion
	}
}

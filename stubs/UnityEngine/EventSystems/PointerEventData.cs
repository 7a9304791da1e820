// Stand-in for the Unity engine: PointerEventData (one pointer's state during a click or drag).
namespace UnityEngine.EventSystems
{
	/// <summary>The state of a pointer, passed to the handlers.</summary>
	public class PointerEventData
	{
		#region Constructors

		public PointerEventData(EventSystem eventSystem)
		{
			this.eventSystem = eventSystem;
			this.pointerId = -1;
		}

		#endregion

		#region Properties

		public EventSystem eventSystem { get; }

		public int pointerId { get; set; }

		public RaycastResult pointerCurrentRaycast { get; set; }

		public GameObject pointerEnter { get; set; }

		public GameObject pointerPress { get; set; }

		public GameObject pointerDrag { get; set; }

		public bool dragging { get; set; }

		public bool eligibleForClick { get; set; }

		#endregion
	}
}

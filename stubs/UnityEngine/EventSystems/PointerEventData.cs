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

		#region Nested types

		/// <summary>Mouse buttons.</summary>
		public enum InputButton
		{
			Left = 0,

			Right = 1,

			Middle = 2,
		}

		#endregion

		#region Properties

		public EventSystem eventSystem { get; }

		public int pointerId { get; set; }

		public InputButton button { get; set; }

		public Vector2 position { get; set; }

		public Vector2 delta { get; set; }

		public Vector2 pressPosition { get; set; }

		public RaycastResult pointerCurrentRaycast { get; set; }

		public RaycastResult pointerPressRaycast { get; set; }

		public GameObject pointerEnter { get; set; }

		public GameObject pointerPress { get; set; }

		public GameObject rawPointerPress { get; set; }

		public GameObject pointerDrag { get; set; }

		public bool dragging { get; set; }

		public bool eligibleForClick { get; set; }

		public int clickCount { get; set; }

		#endregion
	}
}

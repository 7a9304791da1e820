// Stand-in for the Unity engine: PointerEventData (one pointer's state during a click or drag).
namespace UnityEngine.EventSystems
{
	/// <summary>
	/// The state of a pointer, passed to the handlers.
	/// </summary>
	public class PointerEventData
	{
		#region Constructors

		/// <summary>
		/// Creates the data.
		/// </summary>
		/// <param name="eventSystem">The event system.</param>
		public PointerEventData(EventSystem eventSystem)
		{
			this.eventSystem = eventSystem;
			this.pointerId = -1;
		}

		#endregion

		#region Nested types

		/// <summary>
		/// Mouse buttons.
		/// </summary>
		public enum InputButton
		{
			/// <summary>Left button (or touch).</summary>
			Left = 0,

			/// <summary>Right button.</summary>
			Right = 1,

			/// <summary>Middle button.</summary>
			Middle = 2,
		}

		#endregion

		#region Properties

		/// <summary>Gets the event system.</summary>
		public EventSystem eventSystem { get; }

		/// <summary>Gets or sets the pointer id (-1 is the left mouse button).</summary>
		public int pointerId { get; set; }

		/// <summary>Gets or sets the button.</summary>
		public InputButton button { get; set; }

		/// <summary>Gets or sets the screen position.</summary>
		public Vector2 position { get; set; }

		/// <summary>Gets or sets the movement since the last event.</summary>
		public Vector2 delta { get; set; }

		/// <summary>Gets or sets the screen position of the press.</summary>
		public Vector2 pressPosition { get; set; }

		/// <summary>Gets or sets what lies under the pointer now.</summary>
		public RaycastResult pointerCurrentRaycast { get; set; }

		/// <summary>Gets or sets what lay under the pointer at the press.</summary>
		public RaycastResult pointerPressRaycast { get; set; }

		/// <summary>Gets or sets the object the pointer is over.</summary>
		public GameObject pointerEnter { get; set; }

		/// <summary>Gets or sets the object that took the press.</summary>
		public GameObject pointerPress { get; set; }

		/// <summary>Gets or sets the object pressed, whether or not it handles presses.</summary>
		public GameObject rawPointerPress { get; set; }

		/// <summary>Gets or sets the object being dragged.</summary>
		public GameObject pointerDrag { get; set; }

		/// <summary>Gets or sets whether a drag is in progress.</summary>
		public bool dragging { get; set; }

		/// <summary>Gets or sets whether releasing would click.</summary>
		public bool eligibleForClick { get; set; }

		/// <summary>Gets or sets the number of clicks.</summary>
		public int clickCount { get; set; }

		#endregion
	}
}

// Stand-in for the Unity engine: Canvas (the root of a UI; its render mode and camera stored, nothing drawn).
namespace UnityEngine
{
	/// <summary>
	/// The root of a UI.
	/// </summary>
	public sealed class Canvas : Behaviour
	{
		#region Properties

		/// <summary>
		/// Gets or sets how the canvas is drawn (default over the screen).
		/// </summary>
		public RenderMode renderMode { get; set; }

		/// <summary>
		/// Gets or sets the camera of a camera-space or world-space canvas.
		/// </summary>
		public Camera worldCamera { get; set; }

		#endregion
	}
}

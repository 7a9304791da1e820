// Stand-in for the Unity engine: RaycastResult (what lies under the pointer).
namespace UnityEngine.EventSystems
{
	/// <summary>
	/// The object hit under the pointer.
	/// </summary>
	public struct RaycastResult
	{
		/// <summary>
		/// Gets or sets the object hit.
		/// </summary>
		public GameObject gameObject { get; set; }

		/// <summary>
		/// Gets or sets the screen position of the hit.
		/// </summary>
		public Vector2 screenPosition { get; set; }
	}
}

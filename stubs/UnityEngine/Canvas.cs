// Stand-in for the Unity engine: Canvas (the root of a UI; its render mode and camera stored, nothing drawn).
namespace UnityEngine
{
	/// <summary>The root of a UI.</summary>
	public sealed class Canvas : Behaviour
	{
		#region Properties

		public RenderMode renderMode { get; set; }

		public Camera worldCamera { get; set; }

		#endregion
	}
}

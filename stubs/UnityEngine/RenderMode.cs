// Stand-in for the Unity engine: RenderMode (how a canvas is drawn).
namespace UnityEngine
{
	/// <summary>
	/// Canvas render modes (Unity's values).
	/// </summary>
	public enum RenderMode
	{
		/// <summary>Drawn over the screen.</summary>
		ScreenSpaceOverlay = 0,

		/// <summary>Drawn by a camera at a distance.</summary>
		ScreenSpaceCamera = 1,

		/// <summary>Placed in the world.</summary>
		WorldSpace = 2,
	}
}

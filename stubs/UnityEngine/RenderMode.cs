// Stand-in for the Unity engine: RenderMode (how a canvas is drawn).
namespace UnityEngine
{
	/// <summary>Canvas render modes (Unity's values).</summary>
	public enum RenderMode
	{
		ScreenSpaceOverlay = 0,

		ScreenSpaceCamera = 1,

		WorldSpace = 2,
	}
}

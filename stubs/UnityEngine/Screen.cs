// Stand-in for the Unity engine: Screen (a fixed portrait phone screen; dpi set by the host).
namespace UnityEngine
{
	/// <summary>The screen: 1920 pixels high; the dpi is EngineHost.ScreenDpi (default 326).</summary>
	public static class Screen
	{
		#region Properties

		public static int height
		{
			get { return 1920; }
		}

		public static float dpi
		{
			get { return EngineHost.ScreenDpi; }
		}

		#endregion
	}
}

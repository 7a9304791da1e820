// Stand-in for the Unity engine: Screen (a fixed portrait phone screen).
namespace UnityEngine
{
	/// <summary>The screen: 1920 pixels high; 326 dpi.</summary>
	public static class Screen
	{
		#region Properties

		public static int height
		{
			get { return 1920; }
		}

		public static float dpi
		{
			get { return 326f; }
		}

		#endregion
	}
}

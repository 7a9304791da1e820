// Stand-in for the Unity engine: Application (play state, paths, reachability set by the host, OpenURL logged).
namespace UnityEngine
{
	/// <summary>Application state; the host sets the editor flag, the reachability and the paths through EngineHost.</summary>
	public static class Application
	{
		#region Properties

		public static bool isPlaying
		{
			get { return true; }
		}

		public static bool isEditor { get; internal set; }

		public static NetworkReachability internetReachability { get; internal set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static string identifier
		{
			get { return "com.example.pethotel"; }
		}

		public static string persistentDataPath
		{
			get { return EngineHost.PersistentDataPath; }
		}

		public static string dataPath
		{
			get { return EngineHost.DataPath; }
		}

		#endregion

		#region Public methods

		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL: " + url);
		}

		#endregion
	}
}

// Stand-in for the Unity engine: Application (play state, paths, reachability set by the host, OpenURL logged).
namespace UnityEngine
{
	/// <summary>
	/// Application state; the host sets the editor flag, the reachability and the paths through EngineHost.
	/// </summary>
	public static class Application
	{
		#region Properties

		/// <summary>
		/// Gets true: the game is always playing here.
		/// </summary>
		public static bool isPlaying
		{
			get { return true; }
		}

		/// <summary>
		/// Gets whether the game runs in the editor (set by the host; default false).
		/// </summary>
		public static bool isEditor { get; internal set; }

		/// <summary>
		/// Gets the network reachability (set by the host; default reachable over a local network).
		/// </summary>
		public static NetworkReachability internetReachability { get; internal set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		/// <summary>
		/// Gets the bundle identifier (a plain placeholder value).
		/// </summary>
		public static string identifier
		{
			get { return "com.example.pethotel"; }
		}

		/// <summary>
		/// Gets the folder for saved data.
		/// </summary>
		public static string persistentDataPath
		{
			get { return EngineHost.PersistentDataPath; }
		}

		/// <summary>
		/// Gets the game's data folder (Resources/ lies under it).
		/// </summary>
		public static string dataPath
		{
			get { return EngineHost.DataPath; }
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Opens a URL: here the URL is logged.
		/// </summary>
		/// <param name="url">The URL.</param>
		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL: " + url);
		}

		#endregion
	}
}

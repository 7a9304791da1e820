// Stand-in for the Unity engine: NetworkReachability (internet state, set by the host).
namespace UnityEngine
{
	/// <summary>
	/// How the internet can be reached (Unity's values).
	/// </summary>
	public enum NetworkReachability
	{
		/// <summary>Offline.</summary>
		NotReachable = 0,

		/// <summary>Online over the carrier's data network.</summary>
		ReachableViaCarrierDataNetwork = 1,

		/// <summary>Online over WiFi or cable.</summary>
		ReachableViaLocalAreaNetwork = 2,
	}
}

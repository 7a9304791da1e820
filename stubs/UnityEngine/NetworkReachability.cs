// Stand-in for the Unity engine: NetworkReachability (internet state, set by the host).
namespace UnityEngine
{
	/// <summary>How the internet can be reached (Unity's values).</summary>
	public enum NetworkReachability
	{
		NotReachable = 0,

		ReachableViaLocalAreaNetwork = 2,
	}
}

// Stand-in for the maker's framework (elbeRo): NetworkReachabilityEvent, sent when the internet reachability changes.
using UnityEngine;

namespace elbeRo
{
	/// <summary>Sent through the global EventSystem when Application.internetReachability changes.</summary>
	public sealed class NetworkReachabilityEvent
	{
		#region Properties
		public NetworkReachability Reachability { get; set; }
		#endregion
	}
}

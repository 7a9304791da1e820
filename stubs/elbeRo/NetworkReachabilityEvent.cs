// Stand-in for the maker's framework (elbeRo): NetworkReachabilityEvent, sent when the internet reachability changes.
using UnityEngine;

namespace elbeRo
{
	/// <summary>
	/// Sent through the global EventSystem when Application.internetReachability changes.
	/// </summary>
	public sealed class NetworkReachabilityEvent
	{
		#region Properties
		/// <summary>
		/// Gets or sets the reachability after the change.
		/// </summary>
		public NetworkReachability Reachability { get; set; }
		#endregion
	}
}

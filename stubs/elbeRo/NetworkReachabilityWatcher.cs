// Stand-in for the maker's framework (elbeRo): the hidden behaviour that reports internet reachability changes.
using UnityEngine;

namespace elbeRo
{
	/// <summary>Hidden behaviour that checks Application.internetReachability every frame and sends a <see cref="NetworkReachabilityEvent"/> through its EventSystem when it changed.</summary>
	internal sealed class NetworkReachabilityWatcher : MonoBehaviour
	{
		#region Fields
		private global::EventSystem eventSystem;
		private NetworkReachability last;
		#endregion

		#region Methods
		public static void Create(global::EventSystem eventSystem)
		{
			NetworkReachabilityWatcher watcher = new GameObject("NetworkReachabilityWatcher").AddComponent<NetworkReachabilityWatcher>();
			watcher.eventSystem = eventSystem;
			watcher.last = Application.internetReachability;
		}

		private void Update()
		{
			NetworkReachability now = Application.internetReachability;
			if (now != this.last)
			{
				this.last = now;
				this.eventSystem.SendEvent<NetworkReachabilityEvent>(e => e.Reachability = now);
			}
		}
		#endregion
	}
}

// Stand-in for the Unity engine: RaycastResult (what lies under the pointer).
namespace UnityEngine.EventSystems
{
	/// <summary>The object hit under the pointer.</summary>
	public struct RaycastResult
	{
		public GameObject gameObject { get; set; }
	}
}

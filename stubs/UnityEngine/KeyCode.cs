// Stand-in for the Unity engine: KeyCode (the keys the game reads).
namespace UnityEngine
{
	/// <summary>Key codes (Unity's values).</summary>
	public enum KeyCode
	{
		Escape = 27,
	}
}

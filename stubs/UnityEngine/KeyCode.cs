// Stand-in for the Unity engine: KeyCode (the keys the game reads).
namespace UnityEngine
{
	/// <summary>Key codes (Unity's values).</summary>
	public enum KeyCode
	{
		None = 0,

		Escape = 27,
	}
}

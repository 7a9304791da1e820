// Stand-in for the Unity engine: KeyCode (the keys the game reads).
namespace UnityEngine
{
	/// <summary>
	/// Key codes (Unity's values).
	/// </summary>
	public enum KeyCode
	{
		/// <summary>No key.</summary>
		None = 0,

		/// <summary>The escape key (Android back button).</summary>
		Escape = 27,
	}
}

// Stand-in for the Unity engine: HideFlags (editor visibility flags; stored only).
namespace UnityEngine
{
	using System;

	/// <summary>
	/// Editor visibility and saving flags (Unity's values).
	/// </summary>
	[Flags]
	public enum HideFlags
	{
		/// <summary>Visible and saved.</summary>
		None = 0,

		/// <summary>Not shown in the hierarchy.</summary>
		HideInHierarchy = 1,

		/// <summary>Hidden and never saved.</summary>
		HideAndDontSave = 61,
	}
}

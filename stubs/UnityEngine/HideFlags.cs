// Stand-in for the Unity engine: HideFlags (editor visibility flags; stored only).
namespace UnityEngine
{
	using System;

	/// <summary>Editor visibility and saving flags (Unity's values).</summary>
	[Flags]
	public enum HideFlags
	{
		HideInHierarchy = 1,

		HideAndDontSave = 61,
	}
}

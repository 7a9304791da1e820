// Stand-in for the Unity engine: ExecuteInEditMode attribute (editor metadata; nothing runs in an editor here).
namespace UnityEngine
{
	using System;

	/// <summary>Lets a script run in edit mode.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}
}

// Stand-in for the Unity engine: AddComponentMenu attribute (editor metadata).
namespace UnityEngine
{
	using System;

	/// <summary>Places a script in the editor's component menu.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}

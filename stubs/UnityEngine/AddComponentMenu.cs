// Stand-in for the Unity engine: AddComponentMenu attribute (editor metadata).
namespace UnityEngine
{
	using System;

	/// <summary>
	/// Places a script in the editor's component menu.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		/// <summary>
		/// Creates the attribute.
		/// </summary>
		/// <param name="menuName">The menu path ("" hides the script).</param>
		public AddComponentMenu(string menuName)
		{
			this.componentMenu = menuName;
		}

		/// <summary>
		/// Gets the menu path.
		/// </summary>
		public string componentMenu { get; }
	}
}

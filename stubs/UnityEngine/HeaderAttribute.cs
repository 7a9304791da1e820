// Stand-in for the Unity engine: Header attribute (editor metadata).
namespace UnityEngine
{
	using System;

	/// <summary>
	/// A header above a field in the inspector.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = true)]
	public class HeaderAttribute : PropertyAttribute
	{
		/// <summary>
		/// The header text.
		/// </summary>
		public readonly string header;

		/// <summary>
		/// Creates the attribute.
		/// </summary>
		/// <param name="header">The header text.</param>
		public HeaderAttribute(string header)
		{
			this.header = header;
		}
	}
}

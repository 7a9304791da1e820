// Stand-in for the Unity engine: Tooltip attribute (editor metadata).
namespace UnityEngine
{
	using System;

	/// <summary>
	/// A tooltip for a field in the inspector.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public class TooltipAttribute : PropertyAttribute
	{
		/// <summary>
		/// The tooltip text.
		/// </summary>
		public readonly string tooltip;

		/// <summary>
		/// Creates the attribute.
		/// </summary>
		/// <param name="tooltip">The tooltip text.</param>
		public TooltipAttribute(string tooltip)
		{
			this.tooltip = tooltip;
		}
	}
}

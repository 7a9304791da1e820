// Stand-in for the Unity engine: Tooltip attribute (editor metadata).
namespace UnityEngine
{
	using System;

	/// <summary>A tooltip for a field in the inspector.</summary>
	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public class TooltipAttribute : PropertyAttribute
	{
		public TooltipAttribute(string tooltip)
		{
		}
	}
}

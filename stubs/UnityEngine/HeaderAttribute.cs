// Stand-in for the Unity engine: Header attribute (editor metadata).
namespace UnityEngine
{
	using System;

	/// <summary>A header above a field in the inspector.</summary>
	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = true)]
	public class HeaderAttribute : PropertyAttribute
	{
		public HeaderAttribute(string header)
		{
		}
	}
}

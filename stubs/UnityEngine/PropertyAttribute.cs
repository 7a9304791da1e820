// Stand-in for the Unity engine: PropertyAttribute (base of inspector drawing attributes).
namespace UnityEngine
{
	using System;

	/// <summary>Base of attributes that change how a field is drawn in the inspector.</summary>
	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public abstract class PropertyAttribute : Attribute
	{
		public int order { get; set; }
	}
}

// Stand-in for the Unity engine: FormerlySerializedAs attribute (a field's old serialized name).
namespace UnityEngine.Serialization
{
	using System;

	/// <summary>Names the field's previous serialized name.</summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true, Inherited = false)]
	public class FormerlySerializedAsAttribute : Attribute
	{
		public FormerlySerializedAsAttribute(string oldName)
		{
		}
	}
}

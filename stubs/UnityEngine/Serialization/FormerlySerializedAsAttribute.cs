// Stand-in for the Unity engine: FormerlySerializedAs attribute (a field's old serialized name).
namespace UnityEngine.Serialization
{
	using System;

	/// <summary>
	/// Names the field's previous serialized name.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true, Inherited = false)]
	public class FormerlySerializedAsAttribute : Attribute
	{
		/// <summary>
		/// Creates the attribute.
		/// </summary>
		/// <param name="oldName">The old name.</param>
		public FormerlySerializedAsAttribute(string oldName)
		{
			this.oldName = oldName;
		}

		/// <summary>
		/// Gets the old name.
		/// </summary>
		public string oldName { get; }
	}
}

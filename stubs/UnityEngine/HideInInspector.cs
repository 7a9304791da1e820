// Stand-in for the Unity engine: HideInInspector attribute (editor metadata).
namespace UnityEngine
{
	using System;

	/// <summary>Hides a serialized field in the inspector.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}
}

// Stand-in for the Unity engine: SerializeField attribute (marks private fields the serializer stores).
namespace UnityEngine
{
	using System;

	/// <summary>Makes a non-public field serialized.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}

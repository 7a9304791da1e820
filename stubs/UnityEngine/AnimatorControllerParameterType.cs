// Stand-in for the Unity engine: AnimatorControllerParameterType (animator parameter kinds).
namespace UnityEngine
{
	/// <summary>Kinds of animator parameters (Unity's values).</summary>
	public enum AnimatorControllerParameterType
	{
		Trigger = 9,
	}
}

// Stand-in for the GoKit tween library (this game's variant): GoKitExtensions, the to(...) extension on components.
using UnityEngine;

/// <summary>Tween shortcuts on components.</summary>
public static class GoKitExtensions
{
	public static GoTween to(this Component self, float duration, GoTweenConfig config)
	{
		return Go.to(self, duration, config);
	}
}

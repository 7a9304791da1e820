// Stand-in for the GoKit tween library (this game's variant): GoKitExtensions, the to(...) extension on components.
using UnityEngine;

/// <summary>
/// Tween shortcuts on components.
/// </summary>
public static class GoKitExtensions
{
	/// <summary>
	/// Starts a tween on the component, as <see cref="Go.to"/>.
	/// </summary>
	/// <param name="self">The component.</param>
	/// <param name="duration">The duration of one iteration, in seconds.</param>
	/// <param name="config">The config.</param>
	/// <returns>The tween.</returns>
	public static GoTween to(this Component self, float duration, GoTweenConfig config)
	{
		return Go.to(self, duration, config);
	}
}

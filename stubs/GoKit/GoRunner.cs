// Stand-in for the GoKit tween library: GoRunner, the hidden behaviour that advances tweens each frame.
using UnityEngine;

/// <summary>Advances <see cref="Go"/>'s tweens in its Update.</summary>
internal sealed class GoRunner : MonoBehaviour
{
	private void Update()
	{
		Go.Update(Time.deltaTime);
	}
}

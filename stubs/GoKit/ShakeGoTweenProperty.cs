// Stand-in for the GoKit tween library: ShakeGoTweenProperty, shakes a transform's local euler angles.
using UnityEngine;

/// <summary>Shakes the local euler angles of the target transform around their start value: a fixed number of swings whose size shrinks to nothing at the end, so the start rotation is back when the tween completes. No randomness, so runs repeat exactly.</summary>
internal sealed class ShakeGoTweenProperty : GoTweenProperty
{
	#region Constants

	private const float Swings = 4f;

	#endregion

	#region Fields

	private readonly Vector3 magnitude;

	private Vector3 start;

	#endregion

	#region Constructors

	internal ShakeGoTweenProperty(Vector3 magnitude)
	{
		this.magnitude = magnitude;
	}

	#endregion

	#region Methods

	internal override void PrepareValues(object target, bool reverse)
	{
		this.start = ((Transform)target).localEulerAngles;
	}

	internal override void Apply(object target, float t)
	{
		float swing = Mathf.Sin(t * Swings * 2f * Mathf.PI) * (1f - t);
		((Transform)target).localRotation = Quaternion.Euler(this.start + (this.magnitude * swing));
	}

	#endregion
}

// Stand-in for the GoKit tween library: ShakeGoTweenProperty, shakes a transform's local euler angles.
using UnityEngine;

/// <summary>
/// Shakes the local euler angles of the target transform around their start value: a fixed number of swings whose
/// size shrinks to nothing at the end, so the start rotation is back when the tween completes. No randomness, so runs
/// repeat exactly.
/// </summary>
internal sealed class ShakeGoTweenProperty : GoTweenProperty
{
	#region Constants

	/// <summary>The number of full swings over the tween.</summary>
	private const float Swings = 4f;

	#endregion

	#region Fields

	/// <summary>The largest offset, in degrees per axis.</summary>
	private readonly Vector3 magnitude;

	/// <summary>The start angles.</summary>
	private Vector3 start;

	#endregion

	#region Constructors

	/// <summary>
	/// Initializes the property.
	/// </summary>
	/// <param name="magnitude">The largest offset, in degrees per axis.</param>
	internal ShakeGoTweenProperty(Vector3 magnitude)
		: base(false)
	{
		this.magnitude = magnitude;
	}

	#endregion

	#region Methods

	/// <inheritdoc />
	protected override bool PrepareValues(object target, bool reverse)
	{
		Transform transform = AsTransform(target);
		if (transform is null)
		{
			return false;
		}

		this.start = transform.localEulerAngles;
		return true;
	}

	/// <inheritdoc />
	internal override void Apply(object target, float t)
	{
		float swing = Mathf.Sin(t * Swings * 2f * Mathf.PI) * (1f - t);
		((Transform)target).localRotation = Quaternion.Euler(this.start + (this.magnitude * swing));
	}

	#endregion
}

// Stand-in for the GoKit tween library (this game's variant): LocalRotationGoTweenProperty, tweens local euler angles.
using UnityEngine;

/// <summary>Tweens the local rotation of the target transform, as euler angles.</summary>
internal sealed class LocalRotationGoTweenProperty : GoTweenProperty
{
	#region Fields

	private readonly Vector3 value;

	private Vector3 start;

	#endregion

	#region Constructors

	internal LocalRotationGoTweenProperty(Vector3 value)
	{
		this.value = value;
	}

	#endregion

	#region Methods

	internal override void PrepareValues(object target, bool reverse)
	{
		this.start = ((Transform)target).localEulerAngles;
	}

	internal override void Apply(object target, float t)
	{
		((Transform)target).localRotation = Quaternion.Euler(Vector3.LerpUnclamped(this.start, this.value, t));
	}

	#endregion
}

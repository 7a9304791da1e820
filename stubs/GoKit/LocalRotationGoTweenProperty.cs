// Stand-in for the GoKit tween library (this game's variant): LocalRotationGoTweenProperty, tweens local euler angles.
using UnityEngine;

/// <summary>Tweens the local rotation of the target transform, as euler angles.</summary>
internal sealed class LocalRotationGoTweenProperty : GoTweenProperty
{
	#region Fields

	private readonly Vector3 value;

	private Vector3 start;

	private Vector3 end;

	#endregion

	#region Constructors

	internal LocalRotationGoTweenProperty(Vector3 value, bool isFrom)
		: base(isFrom)
	{
		this.value = value;
	}

	#endregion

	#region Methods

	protected override bool PrepareValues(object target, bool reverse)
	{
		Transform transform = AsTransform(target);
		if (transform is null)
		{
			return false;
		}

		Vector3 current = transform.localEulerAngles;
		this.start = reverse ? this.value : current;
		this.end = reverse ? current : this.value;
		return true;
	}

	internal override void Apply(object target, float t)
	{
		((Transform)target).localRotation = Quaternion.Euler(Vector3.LerpUnclamped(this.start, this.end, t));
	}

	#endregion
}

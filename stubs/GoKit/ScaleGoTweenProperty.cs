// Stand-in for the GoKit tween library: ScaleGoTweenProperty, tweens a transform's local scale.
using UnityEngine;

/// <summary>Tweens the local scale of the target transform.</summary>
internal sealed class ScaleGoTweenProperty : GoTweenProperty
{
	#region Fields

	private readonly Vector3 value;

	private Vector3 start;

	private Vector3 end;

	#endregion

	#region Constructors

	internal ScaleGoTweenProperty(Vector3 value)
	{
		this.value = value;
	}

	#endregion

	#region Methods

	internal override void PrepareValues(object target, bool reverse)
	{
		Vector3 current = ((Transform)target).localScale;
		this.start = reverse ? this.value : current;
		this.end = reverse ? current : this.value;
	}

	internal override void Apply(object target, float t)
	{
		((Transform)target).localScale = Vector3.LerpUnclamped(this.start, this.end, t);
	}

	#endregion
}

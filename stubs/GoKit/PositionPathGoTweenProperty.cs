// Stand-in for the GoKit tween library: PositionPathGoTweenProperty, moves a transform's position along a GoSpline.
using UnityEngine;

/// <summary>Moves the target transform's world position along a <see cref="GoSpline"/>.</summary>
internal sealed class PositionPathGoTweenProperty : GoTweenProperty
{
	#region Fields

	private readonly GoSpline path;

	private readonly bool isRelative;

	private Vector3 offset;

	private bool reverse;

	#endregion

	#region Constructors

	internal PositionPathGoTweenProperty(GoSpline path, bool isRelative)
		: base(false)
	{
		this.path = path;
		this.isRelative = isRelative;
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

		this.offset = this.isRelative ? transform.position : Vector3.zero;
		this.reverse = reverse;
		return true;
	}

	internal override void Apply(object target, float t)
	{
		((Transform)target).position = this.path.GetPoint(this.reverse ? 1f - t : t, this.offset);
	}

	#endregion
}

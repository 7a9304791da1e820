// Stand-in for the GoKit tween library: PositionPathGoTweenProperty, moves a transform's position along a GoSpline.
using UnityEngine;

/// <summary>Moves the target transform's world position along a <see cref="GoSpline"/>.</summary>
internal sealed class PositionPathGoTweenProperty : GoTweenProperty
{
	#region Fields

	private readonly GoSpline path;

	#endregion

	#region Constructors

	internal PositionPathGoTweenProperty(GoSpline path)
	{
		this.path = path;
	}

	#endregion

	#region Methods

	internal override void PrepareValues(object target, bool reverse)
	{
	}

	internal override void Apply(object target, float t)
	{
		((Transform)target).position = this.path.GetPoint(t);
	}

	#endregion
}

// Stand-in for the GoKit tween library: PositionPathGoTweenProperty, moves a transform's position along a GoSpline.
using UnityEngine;

/// <summary>
/// Moves the target transform's world position along a <see cref="GoSpline"/>.
/// </summary>
internal sealed class PositionPathGoTweenProperty : GoTweenProperty
{
	#region Fields

	/// <summary>The path.</summary>
	private readonly GoSpline path;

	/// <summary>Whether the path is relative to the start position.</summary>
	private readonly bool isRelative;

	/// <summary>The offset added to the path.</summary>
	private Vector3 offset;

	/// <summary>Whether the path runs backwards.</summary>
	private bool reverse;

	#endregion

	#region Constructors

	/// <summary>
	/// Initializes the property.
	/// </summary>
	/// <param name="path">The path.</param>
	/// <param name="isRelative">Whether the path is relative to the start position.</param>
	internal PositionPathGoTweenProperty(GoSpline path, bool isRelative)
		: base(false)
	{
		this.path = path;
		this.isRelative = isRelative;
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

		this.offset = this.isRelative ? transform.position : Vector3.zero;
		this.reverse = reverse;
		return true;
	}

	/// <inheritdoc />
	internal override void Apply(object target, float t)
	{
		((Transform)target).position = this.path.GetPoint(this.reverse ? 1f - t : t, this.offset);
	}

	#endregion
}

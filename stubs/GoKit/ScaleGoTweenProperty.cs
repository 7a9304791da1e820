// Stand-in for the GoKit tween library: ScaleGoTweenProperty, tweens a transform's local scale.
using UnityEngine;

/// <summary>
/// Tweens the local scale of the target transform.
/// </summary>
internal sealed class ScaleGoTweenProperty : GoTweenProperty
{
	#region Fields

	/// <summary>The given value.</summary>
	private readonly Vector3 value;

	/// <summary>The start value.</summary>
	private Vector3 start;

	/// <summary>The end value.</summary>
	private Vector3 end;

	#endregion

	#region Constructors

	/// <summary>
	/// Initializes the property.
	/// </summary>
	/// <param name="value">The end scale (the start scale for a from-tween).</param>
	internal ScaleGoTweenProperty(Vector3 value)
		: base(false)
	{
		this.value = value;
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

		Vector3 current = transform.localScale;
		this.start = reverse ? this.value : current;
		this.end = reverse ? current : this.value;
		return true;
	}

	/// <inheritdoc />
	internal override void Apply(object target, float t)
	{
		((Transform)target).localScale = Vector3.LerpUnclamped(this.start, this.end, t);
	}

	#endregion
}

// Stand-in for the GoKit tween library (this game's variant): AnchoredPositionGoTweenProperty, tweens RectTransform.anchoredPosition.
using UnityEngine;

/// <summary>
/// Tweens the anchored position of the target RectTransform.
/// </summary>
internal sealed class AnchoredPositionGoTweenProperty : GoTweenProperty
{
	#region Fields

	/// <summary>The given value.</summary>
	private readonly Vector2 value;

	/// <summary>Whether the value is added to the start position.</summary>
	private readonly bool isRelative;

	/// <summary>The start value.</summary>
	private Vector2 start;

	/// <summary>The end value.</summary>
	private Vector2 end;

	#endregion

	#region Constructors

	/// <summary>
	/// Initializes the property.
	/// </summary>
	/// <param name="value">The end position, or the offset when relative.</param>
	/// <param name="isRelative">Whether the value is added to the start position.</param>
	internal AnchoredPositionGoTweenProperty(Vector2 value, bool isRelative)
		: base(false)
	{
		this.value = value;
		this.isRelative = isRelative;
	}

	#endregion

	#region Methods

	/// <inheritdoc />
	protected override bool PrepareValues(object target, bool reverse)
	{
		RectTransform rectTransform = target as RectTransform;
		if (rectTransform is null)
		{
			Debug.LogError("Go: anchoredPosition was tweened on " + target.GetType().Name);
			return false;
		}

		Vector2 current = rectTransform.anchoredPosition;
		Vector2 given = this.isRelative ? current + this.value : this.value;
		this.start = reverse ? given : current;
		this.end = reverse ? current : given;
		return true;
	}

	/// <inheritdoc />
	internal override void Apply(object target, float t)
	{
		((RectTransform)target).anchoredPosition = Vector2.Lerp(this.start, this.end, t);
	}

	#endregion
}

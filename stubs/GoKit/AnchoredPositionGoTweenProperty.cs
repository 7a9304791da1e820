// Stand-in for the GoKit tween library (this game's variant): AnchoredPositionGoTweenProperty, tweens RectTransform.anchoredPosition.
using UnityEngine;

/// <summary>Tweens the anchored position of the target RectTransform.</summary>
internal sealed class AnchoredPositionGoTweenProperty : GoTweenProperty
{
	#region Fields

	private readonly Vector2 value;

	private Vector2 start;

	private Vector2 end;

	#endregion

	#region Constructors

	internal AnchoredPositionGoTweenProperty(Vector2 value)
	{
		this.value = value;
	}

	#endregion

	#region Methods

	internal override void PrepareValues(object target, bool reverse)
	{
		this.start = ((RectTransform)target).anchoredPosition;
		this.end = this.start + this.value;
	}

	internal override void Apply(object target, float t)
	{
		((RectTransform)target).anchoredPosition = Vector2.Lerp(this.start, this.end, t);
	}

	#endregion
}

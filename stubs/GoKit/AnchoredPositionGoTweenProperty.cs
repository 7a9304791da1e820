// Stand-in for the GoKit tween library (this game's variant): AnchoredPositionGoTweenProperty, tweens RectTransform.anchoredPosition.
using UnityEngine;

/// <summary>Tweens the anchored position of the target RectTransform.</summary>
internal sealed class AnchoredPositionGoTweenProperty : GoTweenProperty
{
	#region Fields

	private readonly Vector2 value;

	private readonly bool isRelative;

	private Vector2 start;

	private Vector2 end;

	#endregion

	#region Constructors

	internal AnchoredPositionGoTweenProperty(Vector2 value, bool isRelative)
		: base(false)
	{
		this.value = value;
		this.isRelative = isRelative;
	}

	#endregion

	#region Methods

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

	internal override void Apply(object target, float t)
	{
		((RectTransform)target).anchoredPosition = Vector2.Lerp(this.start, this.end, t);
	}

	#endregion
}

// Stand-in for the GoKit tween library: ColorGoTweenProperty, tweens a Color property by name (e.g. "color").
using System.Reflection;
using UnityEngine;

/// <summary>Tweens a public Color property or field of the target, found by name.</summary>
internal sealed class ColorGoTweenProperty : GoTweenProperty
{
	#region Fields

	private readonly string name;

	private readonly Color value;

	private PropertyInfo member;

	private Color start;

	#endregion

	#region Constructors

	internal ColorGoTweenProperty(string name, Color value)
	{
		this.name = name;
		this.value = value;
	}

	#endregion

	#region Methods

	internal override void PrepareValues(object target, bool reverse)
	{
		this.member = target.GetType().GetProperty(this.name);
		this.start = (Color)this.member.GetValue(target);
	}

	internal override void Apply(object target, float t)
	{
		this.member.SetValue(target, Color.Lerp(this.start, this.value, t));
	}

	#endregion
}

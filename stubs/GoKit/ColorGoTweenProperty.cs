// Stand-in for the GoKit tween library: ColorGoTweenProperty, tweens a Color property by name (e.g. "color").
using System.Reflection;
using UnityEngine;

/// <summary>Tweens a public Color property or field of the target, found by name.</summary>
internal sealed class ColorGoTweenProperty : GoTweenProperty
{
	#region Fields

	private readonly string name;

	private readonly Color value;

	private MemberInfo member;

	private Color start;

	private Color end;

	#endregion

	#region Constructors

	internal ColorGoTweenProperty(string name, Color value)
		: base(false)
	{
		this.name = name;
		this.value = value;
	}

	#endregion

	#region Methods

	protected override bool PrepareValues(object target, bool reverse)
	{
		this.member = FindMember(target, this.name);
		if (this.member == null)
		{
			return false;
		}

		Color current = (Color)GetValue(this.member, target);
		this.start = reverse ? this.value : current;
		this.end = reverse ? current : this.value;
		return true;
	}

	internal override void Apply(object target, float t)
	{
		SetValue(this.member, target, Color.Lerp(this.start, this.end, t));
	}

	#endregion
}

// Stand-in for the GoKit tween library: FloatGoTweenProperty, tweens a float property by name (e.g. "alpha").
using System;
using System.Reflection;

/// <summary>Tweens a public float property or field of the target, found by name.</summary>
internal sealed class FloatGoTweenProperty : GoTweenProperty
{
	#region Fields

	private readonly string name;

	private readonly float value;

	private PropertyInfo member;

	private float start;

	#endregion

	#region Constructors

	internal FloatGoTweenProperty(string name, float value)
	{
		this.name = name;
		this.value = value;
	}

	#endregion

	#region Methods

	internal override void PrepareValues(object target, bool reverse)
	{
		this.member = target.GetType().GetProperty(this.name);
		this.start = Convert.ToSingle(this.member.GetValue(target));
	}

	internal override void Apply(object target, float t)
	{
		this.member.SetValue(target, this.start + ((this.value - this.start) * t));
	}

	#endregion
}

// Stand-in for the GoKit tween library: NamedGoTweenProperty, tweens a property by name (e.g. "alpha", "color").
using System;
using System.Reflection;

/// <summary>Tweens a public property of the target, found by name, from its value at the start to the end value.</summary>
internal sealed class NamedGoTweenProperty<T> : GoTweenProperty
{
	#region Fields

	private readonly string name;

	private readonly T value;

	private readonly Func<T, T, float, T> interpolate;

	private PropertyInfo member;

	private T start;

	#endregion

	#region Constructors

	internal NamedGoTweenProperty(string name, T value, Func<T, T, float, T> interpolate)
	{
		this.name = name;
		this.value = value;
		this.interpolate = interpolate;
	}

	#endregion

	#region Methods

	internal override void PrepareValues(object target, bool reverse)
	{
		this.member = target.GetType().GetProperty(this.name);
		this.start = (T)Convert.ChangeType(this.member.GetValue(target), typeof(T));
	}

	internal override void Apply(object target, float t)
	{
		this.member.SetValue(target, this.interpolate(this.start, this.value, t));
	}

	#endregion
}

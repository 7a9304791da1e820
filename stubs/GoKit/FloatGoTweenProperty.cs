// Stand-in for the GoKit tween library: FloatGoTweenProperty, tweens a float property by name (e.g. "alpha").
using System;
using System.Reflection;

/// <summary>
/// Tweens a public float property or field of the target, found by name.
/// </summary>
internal sealed class FloatGoTweenProperty : GoTweenProperty
{
	#region Fields

	/// <summary>The member name.</summary>
	private readonly string name;

	/// <summary>The given value.</summary>
	private readonly float value;

	/// <summary>The member.</summary>
	private MemberInfo member;

	/// <summary>The start value.</summary>
	private float start;

	/// <summary>The end value.</summary>
	private float end;

	#endregion

	#region Constructors

	/// <summary>
	/// Initializes the property.
	/// </summary>
	/// <param name="name">The member name.</param>
	/// <param name="value">The end value (the start value when from).</param>
	/// <param name="isFrom">Whether to run from the value to the current one.</param>
	internal FloatGoTweenProperty(string name, float value, bool isFrom)
		: base(isFrom)
	{
		this.name = name;
		this.value = value;
	}

	#endregion

	#region Methods

	/// <inheritdoc />
	protected override bool PrepareValues(object target, bool reverse)
	{
		this.member = FindMember(target, this.name);
		if (this.member == null)
		{
			return false;
		}

		float current = Convert.ToSingle(GetValue(this.member, target));
		this.start = reverse ? this.value : current;
		this.end = reverse ? current : this.value;
		return true;
	}

	/// <inheritdoc />
	internal override void Apply(object target, float t)
	{
		SetValue(this.member, target, this.start + ((this.end - this.start) * t));
	}

	#endregion
}

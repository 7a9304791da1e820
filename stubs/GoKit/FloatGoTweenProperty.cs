// Stand-in for the GoKit tween library: FloatGoTweenProperty, tweens a float property by name (e.g. "alpha").
using System;
using System.Reflection;

/// <summary>Tweens a public float property or field of the target, found by name.</summary>
internal sealed class FloatGoTweenProperty : GoTweenProperty
{
	#region Fields

	private readonly string name;

	private readonly float value;

	private MemberInfo member;

	private float start;

	private float end;

	#endregion

	#region Constructors

	internal FloatGoTweenProperty(string name, float value, bool isFrom)
		: base(isFrom)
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

		float current = Convert.ToSingle(GetValue(this.member, target));
		this.start = reverse ? this.value : current;
		this.end = reverse ? current : this.value;
		return true;
	}

	internal override void Apply(object target, float t)
	{
		SetValue(this.member, target, this.start + ((this.end - this.start) * t));
	}

	#endregion
}

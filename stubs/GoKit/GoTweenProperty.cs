// Stand-in for the GoKit tween library: GoTweenProperty, the base of the values a tween moves.
using System.Reflection;
using UnityEngine;

/// <summary>One value a tween moves. A config holds these as templates; every tween works on its own copy, which captures the start value when the tween starts (after its delay).</summary>
internal abstract class GoTweenProperty
{
	#region Fields

	private readonly bool isFrom;

	#endregion

	#region Constructors

	protected GoTweenProperty(bool isFrom)
	{
		this.isFrom = isFrom;
	}

	#endregion

	#region Methods

	internal GoTweenProperty Copy()
	{
		return (GoTweenProperty)this.MemberwiseClone();
	}

	internal bool Prepare(object target, bool fromTween)
	{
		return this.PrepareValues(target, fromTween != this.isFrom);
	}

	protected abstract bool PrepareValues(object target, bool reverse);

	internal abstract void Apply(object target, float t);

	protected static MemberInfo FindMember(object target, string name)
	{
		MemberInfo member = target.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
		if (member == null)
		{
			member = target.GetType().GetField(name, BindingFlags.Public | BindingFlags.Instance);
		}

		if (member == null)
		{
			Debug.LogError("Go: " + target.GetType().Name + " has no property " + name);
		}

		return member;
	}

	protected static object GetValue(MemberInfo member, object target)
	{
		PropertyInfo property = member as PropertyInfo;
		return property != null ? property.GetValue(target) : ((FieldInfo)member).GetValue(target);
	}

	protected static void SetValue(MemberInfo member, object target, object value)
	{
		PropertyInfo property = member as PropertyInfo;
		if (property != null)
		{
			property.SetValue(target, value);
		}
		else
		{
			((FieldInfo)member).SetValue(target, value);
		}
	}

	protected static Transform AsTransform(object target)
	{
		Transform transform = target as Transform;
		if (transform is null)
		{
			Debug.LogError("Go: a transform value was tweened on " + target.GetType().Name);
		}

		return transform;
	}

	#endregion
}

// Stand-in for the GoKit tween library: GoTweenProperty, the base of the values a tween moves.
using System.Reflection;
using UnityEngine;

/// <summary>
/// One value a tween moves. A config holds these as templates; every tween works on its own copy, which captures
/// the start value when the tween starts (after its delay).
/// </summary>
internal abstract class GoTweenProperty
{
	#region Fields

	/// <summary>
	/// Whether this value runs from the given value to the current one.
	/// </summary>
	private readonly bool isFrom;

	#endregion

	#region Constructors

	/// <summary>
	/// Initializes the property.
	/// </summary>
	/// <param name="isFrom">Whether this value runs from the given value to the current one.</param>
	protected GoTweenProperty(bool isFrom)
	{
		this.isFrom = isFrom;
	}

	#endregion

	#region Methods

	/// <summary>
	/// Makes the copy a tween works on.
	/// </summary>
	/// <returns>The copy.</returns>
	internal GoTweenProperty Copy()
	{
		return (GoTweenProperty)this.MemberwiseClone();
	}

	/// <summary>
	/// Captures the start and end values.
	/// </summary>
	/// <param name="target">The tween's target.</param>
	/// <param name="fromTween">Whether the tween is a from-tween (Go.from).</param>
	/// <returns>False when the target has no such value.</returns>
	internal bool Prepare(object target, bool fromTween)
	{
		return this.PrepareValues(target, fromTween != this.isFrom);
	}

	/// <summary>
	/// Captures the start and end values.
	/// </summary>
	/// <param name="target">The tween's target.</param>
	/// <param name="reverse">True to run from the given value to the current one.</param>
	/// <returns>False when the target has no such value.</returns>
	protected abstract bool PrepareValues(object target, bool reverse);

	/// <summary>
	/// Sets the value at a point of the tween.
	/// </summary>
	/// <param name="target">The tween's target.</param>
	/// <param name="t">The eased progress, 0 at the start and 1 at the end.</param>
	internal abstract void Apply(object target, float t);

	/// <summary>
	/// Finds a public instance property or field by name.
	/// </summary>
	/// <param name="target">The object.</param>
	/// <param name="name">The name.</param>
	/// <returns>The property or field, or null.</returns>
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

	/// <summary>
	/// Reads a property or field.
	/// </summary>
	/// <param name="member">The property or field.</param>
	/// <param name="target">The object.</param>
	/// <returns>The value.</returns>
	protected static object GetValue(MemberInfo member, object target)
	{
		PropertyInfo property = member as PropertyInfo;
		return property != null ? property.GetValue(target) : ((FieldInfo)member).GetValue(target);
	}

	/// <summary>
	/// Writes a property or field.
	/// </summary>
	/// <param name="member">The property or field.</param>
	/// <param name="target">The object.</param>
	/// <param name="value">The value.</param>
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

	/// <summary>
	/// Gets the target as a Transform, or reports that it is none.
	/// </summary>
	/// <param name="target">The tween's target.</param>
	/// <returns>The transform, or null.</returns>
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

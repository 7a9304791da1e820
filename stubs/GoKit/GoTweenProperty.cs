// Stand-in for the GoKit tween library: GoTweenProperty, the base of the values a tween moves.
/// <summary>One value a tween moves. A config holds these as templates; every tween works on its own copy, which captures the start value when the tween starts (after its delay).</summary>
internal abstract class GoTweenProperty
{
	#region Methods

	internal GoTweenProperty Copy()
	{
		return (GoTweenProperty)this.MemberwiseClone();
	}

	internal abstract void PrepareValues(object target, bool reverse);

	internal abstract void Apply(object target, float t);

	#endregion
}

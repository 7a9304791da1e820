// Stand-in for the GoKit tween library: GoLookAtType, where a target on a path looks.
/// <summary>Where a target moving along a path looks.</summary>
public enum GoLookAtType
{
	None,
}

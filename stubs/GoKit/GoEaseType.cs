// Stand-in for the GoKit tween library: GoEaseType, the easing curves.
/// <summary>The easing curve of a tween.</summary>
public enum GoEaseType
{
	Linear,

	QuadIn,

	QuadInOut,
}

// Stand-in for the GoKit tween library: GoUpdateType, which clock drives a tween.
/// <summary>Which clock drives a tween. The host never scales time, so a tween advances by <c>Time.deltaTime</c>.</summary>
public enum GoUpdateType
{
	TimeScaleIndependentUpdate,
}

// Stand-in for the GoKit tween library: GoEaseType, the easing curves.
/// <summary>
/// The easing curve of a tween.
/// </summary>
public enum GoEaseType
{
	/// <summary>Constant speed (the default).</summary>
	Linear,

	/// <summary>Starts slow, speeds up (t²).</summary>
	QuadIn,

	/// <summary>Starts and ends slow.</summary>
	QuadInOut,
}

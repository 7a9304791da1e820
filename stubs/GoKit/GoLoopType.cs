// Stand-in for the GoKit tween library: GoLoopType, how iterations follow each other.
/// <summary>
/// How the iterations of a tween follow each other.
/// </summary>
public enum GoLoopType
{
	/// <summary>Every iteration runs from the start to the end (the default).</summary>
	RestartFromBeginning,

	/// <summary>Every second iteration runs backwards.</summary>
	PingPong,
}

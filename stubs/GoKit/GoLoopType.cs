// Stand-in for the GoKit tween library: GoLoopType, how iterations follow each other.
/// <summary>How the iterations of a tween follow each other.</summary>
public enum GoLoopType
{
	PingPong,
}

// Stand-in for the GoKit tween library: GoShakeType, what a shake moves.
/// <summary>What a shake moves.</summary>
public enum GoShakeType
{
	Eulers,
}

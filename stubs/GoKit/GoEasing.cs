// Stand-in for the GoKit tween library: GoEasing, the easing curves.
/// <summary>Maps linear progress to eased progress.</summary>
internal static class GoEasing
{
	internal static float Ease(GoEaseType type, float t)
	{
		switch (type)
		{
			case GoEaseType.QuadIn:
				return t * t;
			case GoEaseType.QuadInOut:
				return t < 0.5f ? 2f * t * t : 1f - (2f * (1f - t) * (1f - t));
			default:
				return t;
		}
	}
}

// Stand-in for the cross-promotion SDK: State, the states of the promotion panel.
namespace CrossPromo
{
	/// <summary>The state the promotion panel is asked to take.</summary>
	public enum State
	{
		CLOSED,

		TALTAVEL,
	}
}

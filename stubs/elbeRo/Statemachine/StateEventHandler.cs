// Stand-in for the maker's framework (elbeRo.Statemachine): StateEventHandler, the signature of the runtime's state events.
namespace elbeRo.Statemachine
{
	/// <summary>
	/// Handles a state being entered or left.
	/// </summary>
	/// <param name="runtime">The runtime.</param>
	/// <param name="state">The state entered or left.</param>
	/// <param name="otherState">On enter the state left (or null), on exit the state entered next.</param>
	public delegate void StateEventHandler(StatemachineRuntime runtime, IState state, IState otherState);
}

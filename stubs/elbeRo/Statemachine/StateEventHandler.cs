// Stand-in for the maker's framework (elbeRo.Statemachine): StateEventHandler, the signature of the runtime's state events.
namespace elbeRo.Statemachine
{
	/// <summary>Handles a state being entered or left.</summary>
	public delegate void StateEventHandler(StatemachineRuntime runtime, IState state, IState otherState);
}

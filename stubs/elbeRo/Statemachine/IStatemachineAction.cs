// Stand-in for the maker's framework (elbeRo.Statemachine): IStatemachineAction, the contract of state actions.
namespace elbeRo.Statemachine
{
	/// <summary>An action run by a state.</summary>
	public interface IStatemachineAction
	{
	}
}

// Stand-in for the maker's framework (elbeRo.Statemachine.Conditions): IStatemachineCondition, the contract of conditions.
namespace elbeRo.Statemachine.Conditions
{
	/// <summary>A condition of a transition.</summary>
	public interface IStatemachineCondition
	{
	}
}

// Stand-in for the maker's framework (elbeRo.Statemachine): IState, a state a runtime can be in.
namespace elbeRo.Statemachine
{
	/// <summary>A state of a statemachine.</summary>
	public interface IState
	{
		string UniqueName { get; }

		SerializedStatemachine ParentStatemachine { get; }
	}
}

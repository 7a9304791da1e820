// Stand-in for the maker's framework (elbeRo.Statemachine): IState, a state a runtime can be in.
namespace elbeRo.Statemachine
{
	/// <summary>
	/// A state of a statemachine.
	/// </summary>
	public interface IState
	{
		/// <summary>
		/// Gets the stable hash of the state's id, as saved in records.
		/// </summary>
		int GuidHash { get; }

		/// <summary>
		/// Gets the name of the state, unique in its controller.
		/// </summary>
		string UniqueName { get; }

		/// <summary>
		/// Gets the statemachine that holds the state.
		/// </summary>
		SerializedStatemachine ParentStatemachine { get; }
	}
}

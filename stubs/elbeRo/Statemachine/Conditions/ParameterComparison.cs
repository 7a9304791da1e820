// Stand-in for the maker's framework (elbeRo.Statemachine.Conditions): ParameterComparison, how a ParameterCondition compares.
namespace elbeRo.Statemachine.Conditions
{
	/// <summary>A comparison of a parameter with a value.</summary>
	public enum ParameterComparison
	{
		GreaterOrEqual,
	}
}

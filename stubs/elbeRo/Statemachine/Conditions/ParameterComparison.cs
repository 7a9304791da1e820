// Stand-in for the maker's framework (elbeRo.Statemachine.Conditions): ParameterComparison, how a ParameterCondition compares.
namespace elbeRo.Statemachine.Conditions
{
	/// <summary>
	/// A comparison of a parameter with a value.
	/// </summary>
	public enum ParameterComparison
	{
		/// <summary>Parameter equals the value.</summary>
		Equal,

		/// <summary>Parameter differs from the value.</summary>
		NotEqual,

		/// <summary>Parameter is greater than the value.</summary>
		Greater,

		/// <summary>Parameter is greater than or equal to the value.</summary>
		GreaterOrEqual,

		/// <summary>Parameter is less than the value.</summary>
		Less,

		/// <summary>Parameter is less than or equal to the value.</summary>
		LessOrEqual,
	}
}

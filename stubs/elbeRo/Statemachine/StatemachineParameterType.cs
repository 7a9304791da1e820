// Stand-in for the maker's framework (elbeRo.Statemachine): StatemachineParameterType, the kinds of controller parameters.
namespace elbeRo.Statemachine
{
	/// <summary>The kind of a <see cref="StatemachineParameter"/>.</summary>
	public enum StatemachineParameterType
	{
		Trigger,

		Float,

		Object,
	}
}

// Stand-in for the maker's framework (elbeRo.Statemachine): StatemachineParameterType, the kinds of controller parameters.
namespace elbeRo.Statemachine
{
	/// <summary>
	/// The kind of a <see cref="StatemachineParameter"/>.
	/// </summary>
	public enum StatemachineParameterType
	{
		/// <summary>A flag set by SetTrigger and cleared at the end of the runtime's next Update.</summary>
		Trigger,

		/// <summary>A float value, saved in the parameter store.</summary>
		Float,

		/// <summary>A bool value, saved in the parameter store.</summary>
		Bool,

		/// <summary>Any object (a Unity object or a record); not saved.</summary>
		Object,
	}
}

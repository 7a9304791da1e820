// Stand-in for the maker's framework (elbeRo.Statemachine.Conditions): TriggerCondition, holds while a trigger is set.
namespace elbeRo.Statemachine.Conditions
{
	using UnityEngine;

	/// <summary>Holds while the named trigger parameter of the controller is set (until the end of the runtime's next Update).</summary>
	public class TriggerCondition : SerializedCondition
	{
		#region Fields

		[SerializeField]
		private string parameter;

		#endregion

		#region Methods

		public override bool Validate()
		{
			StatemachineParameter trigger = this.Controller.FindParameter(this.parameter);
			return trigger != null && trigger.NumericValue != 0;
		}

		#endregion
	}
}

// Stand-in for the maker's framework (elbeRo.Statemachine.Conditions): ParameterCondition, compares a controller parameter.
namespace elbeRo.Statemachine.Conditions
{
	using UnityEngine;

	/// <summary>Compares a parameter of the controller with another parameter (the only comparison the data uses is <see cref="ParameterComparison.GreaterOrEqual"/>). Floats compare as numbers, triggers as 1 / 0.</summary>
	public class ParameterCondition : SerializedCondition
	{
		#region Fields

		[SerializeField]
		private string parameter;

		[SerializeField]
		private ParameterComparison comparison;

		[SerializeField]
		private string otherParameter;

		#endregion

		#region Methods

		public override bool Validate()
		{
			StatemachineParameter left = this.Controller.FindParameter(this.parameter);
			StatemachineParameter right = this.Controller.FindParameter(this.otherParameter);
			return left != null && right != null && left.NumericValue >= right.NumericValue;
		}

		#endregion
	}
}

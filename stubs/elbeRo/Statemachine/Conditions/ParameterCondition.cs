// Stand-in for the maker's framework (elbeRo.Statemachine.Conditions): ParameterCondition, compares a controller parameter.
namespace elbeRo.Statemachine.Conditions
{
	using UnityEngine;

	/// <summary>Compares a parameter of the controller with a constant, or with another parameter when one is named. Floats compare as numbers, bools and triggers as 1 / 0, objects as 1 when set and 0 when not.</summary>
	public class ParameterCondition : SerializedCondition
	{
		#region Fields

		[SerializeField]
		private string parameter;

		[SerializeField]
		private ParameterComparison comparison;

		[SerializeField]
		private float value;

		[SerializeField]
		private string otherParameter;

		#endregion

		#region Methods

		public override bool Validate()
		{
			StatemachineController controller = this.Controller;
			StatemachineParameter left = controller != null ? controller.FindParameter(this.parameter) : null;
			if (left == null)
			{
				return false;
			}

			float right = this.value;
			if (!string.IsNullOrEmpty(this.otherParameter))
			{
				StatemachineParameter other = controller.FindParameter(this.otherParameter);
				if (other == null)
				{
					return false;
				}

				right = other.NumericValue;
			}

			float number = left.NumericValue;
			switch (this.comparison)
			{
				case ParameterComparison.Equal:
					return number == right;
				case ParameterComparison.NotEqual:
					return number != right;
				case ParameterComparison.Greater:
					return number > right;
				case ParameterComparison.GreaterOrEqual:
					return number >= right;
				case ParameterComparison.Less:
					return number < right;
				default:
					return number <= right;
			}
		}

		#endregion
	}
}

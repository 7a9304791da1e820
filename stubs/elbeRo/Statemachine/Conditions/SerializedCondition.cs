// Stand-in for the maker's framework (elbeRo.Statemachine.Conditions): SerializedCondition, the base of transition conditions.
namespace elbeRo.Statemachine.Conditions
{
	using UnityEngine;

	/// <summary>A transition condition stored as a sub-asset of its transition.</summary>
	public abstract class SerializedCondition : ScriptableObject, IStatemachineCondition
	{
		#region Properties

		public SerializedTransition Parent { get; internal set; }

		internal StatemachineController Controller
		{
			get { return this.Parent.ParentStatemachine.Controller; }
		}

		#endregion

		#region Methods

		public abstract bool Validate();

		protected virtual void OnEnable()
		{
		}

		#endregion
	}
}

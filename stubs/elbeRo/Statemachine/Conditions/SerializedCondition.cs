// Stand-in for the maker's framework (elbeRo.Statemachine.Conditions): SerializedCondition, the base of transition conditions.
namespace elbeRo.Statemachine.Conditions
{
	using UnityEngine;

	/// <summary>
	/// A transition condition stored as a sub-asset of its transition.
	/// </summary>
	public abstract class SerializedCondition : ScriptableObject, IStatemachineCondition
	{
		#region Properties

		/// <summary>
		/// Gets the transition that holds this condition. Set when the controller links its graph.
		/// </summary>
		public SerializedTransition Parent { get; internal set; }

		/// <summary>
		/// Gets the controller of the graph, or null before it is linked.
		/// </summary>
		internal StatemachineController Controller
		{
			get
			{
				SerializedStatemachine statemachine = this.Parent != null ? this.Parent.ParentStatemachine : null;
				return statemachine != null ? statemachine.Controller : null;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Checks the condition.
		/// </summary>
		/// <returns>True when it holds.</returns>
		public abstract bool Validate();

		/// <summary>
		/// Sent when the asset is loaded, after its fields are filled. Does nothing here.
		/// </summary>
		protected virtual void OnEnable()
		{
		}

		#endregion
	}
}

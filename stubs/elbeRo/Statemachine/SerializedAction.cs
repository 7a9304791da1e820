// Stand-in for the maker's framework (elbeRo.Statemachine): SerializedAction, the base of state actions (sub-assets).
namespace elbeRo.Statemachine
{
	using UnityEngine;

	/// <summary>
	/// A state action stored as a sub-asset of its state.
	/// </summary>
	public abstract class SerializedAction : ScriptableObject, IStatemachineAction
	{
		#region Properties

		/// <summary>
		/// Gets the state that runs this action. Set when the controller links its graph.
		/// </summary>
		public SerializedState Parent { get; internal set; }

		#endregion

		#region Methods

		/// <summary>
		/// Called by the runtime when <see cref="Parent"/> is entered. Does nothing here.
		/// </summary>
		public virtual void OnStateEnter()
		{
		}

		#endregion
	}
}

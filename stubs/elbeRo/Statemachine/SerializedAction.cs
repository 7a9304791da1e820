// Stand-in for the maker's framework (elbeRo.Statemachine): SerializedAction, the base of state actions (sub-assets).
namespace elbeRo.Statemachine
{
	using UnityEngine;

	/// <summary>A state action stored as a sub-asset of its state.</summary>
	public abstract class SerializedAction : ScriptableObject, IStatemachineAction
	{
		#region Properties

		public SerializedState Parent { get; internal set; }

		#endregion

		#region Methods

		public virtual void OnStateEnter()
		{
		}

		#endregion
	}
}

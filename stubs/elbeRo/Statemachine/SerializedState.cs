// Stand-in for the maker's framework (elbeRo.Statemachine): SerializedState, a state node with its actions.
namespace elbeRo.Statemachine
{
	using System;
	using System.Collections.Generic;
	using elbeRo.Graphs;
	using UnityEngine;

	/// <summary>A state of a statemachine graph. Its actions are sub-assets run in list order when the state is entered.</summary>
	public class SerializedState : SerializedNode, IState
	{
		#region Fields

		[SerializeField]
		private List<SerializedAction> actions = new List<SerializedAction>();

		#endregion

		#region Properties

		public virtual Type[] ActionTypes
		{
			get { return new Type[] { typeof(IStatemachineAction) }; }
		}

		public SerializedStatemachine ParentStatemachine
		{
			get { return this.Parent; }
		}

		internal List<SerializedAction> Actions
		{
			get { return this.actions; }
		}

		#endregion
	}
}

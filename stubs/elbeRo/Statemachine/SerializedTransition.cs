// Stand-in for the maker's framework (elbeRo.Statemachine): SerializedTransition, an edge with its conditions.
namespace elbeRo.Statemachine
{
	using System;
	using System.Collections.Generic;
	using elbeRo.Graphs;
	using elbeRo.Statemachine.Conditions;
	using UnityEngine;

	/// <summary>
	/// A transition from the node that holds it to the node named by <see cref="SerializedNode.Guid"/> in its target
	/// field. It is taken when all its conditions hold (a transition without conditions always holds).
	/// </summary>
	public class SerializedTransition : ScriptableObject
	{
		#region Fields

		/// <summary>
		/// The <see cref="SerializedNode.Guid"/> of the target node.
		/// </summary>
		[SerializeField]
		private string target;

		/// <summary>
		/// The conditions (sub-assets), all of which must hold.
		/// </summary>
		[SerializeField]
		private List<SerializedCondition> conditions = new List<SerializedCondition>();

		#endregion

		#region Properties

		/// <summary>
		/// Gets the condition interfaces this transition accepts; a condition implementing none of them is reported
		/// when the controller links its graph.
		/// </summary>
		public virtual Type[] ConditionTypes
		{
			get { return new Type[] { typeof(IStatemachineCondition) }; }
		}

		/// <summary>
		/// Gets the node the transition leaves.
		/// </summary>
		public SerializedNode Source { get; internal set; }

		/// <summary>
		/// Gets the node the transition leads to.
		/// </summary>
		public SerializedNode Target { get; internal set; }

		/// <summary>
		/// Gets the statemachine that holds the source node.
		/// </summary>
		public SerializedStatemachine ParentStatemachine
		{
			get { return this.Source != null ? this.Source.Parent : null; }
		}

		/// <summary>
		/// Gets the id of the target node as stored.
		/// </summary>
		internal string TargetGuid
		{
			get { return this.target; }
		}

		/// <summary>
		/// Gets the conditions.
		/// </summary>
		internal List<SerializedCondition> Conditions
		{
			get { return this.conditions; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Checks every condition.
		/// </summary>
		/// <returns>True when all conditions hold.</returns>
		internal bool Validate()
		{
			for (int i = 0; i < this.conditions.Count; i++)
			{
				if (this.conditions[i] != null && !this.conditions[i].Validate())
				{
					return false;
				}
			}

			return true;
		}

		#endregion
	}
}

// Stand-in for the maker's framework (elbeRo.Statemachine): SerializedTransition, an edge with its conditions.
namespace elbeRo.Statemachine
{
	using System;
	using System.Collections.Generic;
	using elbeRo.Graphs;
	using elbeRo.Statemachine.Conditions;
	using UnityEngine;

	/// <summary>A transition from the node that holds it to the node named by <see cref="SerializedNode.Guid"/> in its target field. It is taken when all its conditions hold (a transition without conditions always holds).</summary>
	public class SerializedTransition : ScriptableObject
	{
		#region Fields

		[SerializeField]
		private string target;

		[SerializeField]
		private List<SerializedCondition> conditions = new List<SerializedCondition>();

		#endregion

		#region Properties

		public virtual Type[] ConditionTypes
		{
			get { return new Type[] { typeof(IStatemachineCondition) }; }
		}

		public SerializedNode Source { get; internal set; }

		public SerializedNode Target { get; internal set; }

		public SerializedStatemachine ParentStatemachine
		{
			get { return this.Source != null ? this.Source.Parent : null; }
		}

		internal string TargetGuid
		{
			get { return this.target; }
		}

		internal List<SerializedCondition> Conditions
		{
			get { return this.conditions; }
		}

		#endregion

		#region Methods

		internal bool Validate()
		{
			for (int i = 0; i < this.conditions.Count; i++)
			{
				if (!this.conditions[i].Validate())
				{
					return false;
				}
			}

			return true;
		}

		#endregion
	}
}

// Stand-in for the maker's framework (elbeRo.Statemachine): SerializedStatemachine, a (nested) statemachine node.
namespace elbeRo.Statemachine
{
	using System.Collections.Generic;
	using elbeRo.Graphs;
	using UnityEngine;

	/// <summary>A statemachine: a node holding other nodes (states and nested statemachines). Entering it enters its first node; its own transitions apply to every state inside it.</summary>
	public class SerializedStatemachine : SerializedNode
	{
		#region Fields

		[SerializeField]
		protected List<SerializedNode> nodes = new List<SerializedNode>();

		#endregion

		#region Properties

		public StatemachineController Controller { get; internal set; }

		public string Name
		{
			get { return this.UniqueName; }
		}

		internal List<SerializedNode> Nodes
		{
			get { return this.nodes; }
		}

		internal SerializedNode DefaultNode
		{
			get { return this.nodes.Count > 0 ? this.nodes[0] : null; }
		}

		#endregion

		#region Methods

		public SerializedNode FindNode(int hash)
		{
			Queue<SerializedStatemachine> open = new Queue<SerializedStatemachine>();
			open.Enqueue(this);
			while (open.Count > 0)
			{
				List<SerializedNode> list = open.Dequeue().nodes;
				for (int i = 0; i < list.Count; i++)
				{
					SerializedNode node = list[i];
					if (node.GuidHash == hash)
					{
						return node;
					}

					if (node is SerializedStatemachine)
					{
						open.Enqueue((SerializedStatemachine)node);
					}
				}
			}

			return null;
		}

		#endregion
	}
}

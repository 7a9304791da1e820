// Stand-in for the maker's framework (elbeRo.Statemachine): SerializedStatemachine, a (nested) statemachine node.
namespace elbeRo.Statemachine
{
	using System.Collections.Generic;
	using elbeRo.Graphs;
	using UnityEngine;

	/// <summary>
	/// A statemachine: a node holding other nodes (states and nested statemachines). Entering it enters its default
	/// node; its own transitions apply to every state inside it.
	/// </summary>
	public class SerializedStatemachine : SerializedNode
	{
		#region Fields

		/// <summary>
		/// The nodes of this statemachine (sub-assets).
		/// </summary>
		[SerializeField]
		protected List<SerializedNode> nodes = new List<SerializedNode>();

		/// <summary>
		/// The <see cref="SerializedNode.Guid"/> of the node entered first; empty means the first node.
		/// </summary>
		[SerializeField]
		private string defaultNode;

		#endregion

		#region Properties

		/// <summary>
		/// Gets the controller asset that holds this statemachine. Set when the controller links its graph.
		/// </summary>
		public StatemachineController Controller { get; internal set; }

		/// <summary>
		/// Gets the name of the statemachine.
		/// </summary>
		public string Name
		{
			get { return this.UniqueName; }
		}

		/// <summary>
		/// Gets the nodes.
		/// </summary>
		internal List<SerializedNode> Nodes
		{
			get { return this.nodes; }
		}

		/// <summary>
		/// Gets the node entered first: the node named by the default id, else the first node; null when empty.
		/// </summary>
		internal SerializedNode DefaultNode
		{
			get
			{
				SerializedNode first = null;
				for (int i = 0; i < this.nodes.Count; i++)
				{
					SerializedNode node = this.nodes[i];
					if (node == null)
					{
						continue;
					}

					if (first == null)
					{
						first = node;
					}

					if (!string.IsNullOrEmpty(this.defaultNode) && node.Guid == this.defaultNode)
					{
						return node;
					}
				}

				return first;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Finds the node, here or in a nested statemachine (breadth first), whose <see cref="SerializedNode.GuidHash"/>
		/// is the given hash.
		/// </summary>
		/// <param name="hash">The hash, as made by <see cref="GraphUtilities.StringToHash"/>.</param>
		/// <returns>The node, or null.</returns>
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
					if (node == null)
					{
						continue;
					}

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

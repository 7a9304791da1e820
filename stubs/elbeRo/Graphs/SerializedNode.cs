// Stand-in for the maker's framework (elbeRo.Graphs): SerializedNode, a node of a serialized statemachine graph.
namespace elbeRo.Graphs
{
	using System.Collections.Generic;
	using elbeRo.Statemachine;
	using UnityEngine;

	/// <summary>
	/// A node of a statemachine graph (a state or a nested statemachine), stored as a sub-asset of its controller.
	/// Its outgoing transitions are sub-assets of the node; their targets name other nodes by <see cref="Guid"/>.
	/// </summary>
	public abstract class SerializedNode : ScriptableObject
	{
		#region Fields

		/// <summary>
		/// The name of the node, unique in its controller (e.g. "Finished Towel").
		/// </summary>
		[SerializeField]
		private string uniqueName;

		/// <summary>
		/// The stable id of the node; when left empty the unique name is the id.
		/// </summary>
		[SerializeField]
		private string guid;

		/// <summary>
		/// The transitions that leave this node, in the order they are checked.
		/// </summary>
		[SerializeField]
		private List<SerializedTransition> transitions = new List<SerializedTransition>();

		#endregion

		#region Properties

		/// <summary>
		/// Gets the stable id of the node: its guid, or its unique name when no guid was given.
		/// </summary>
		public string Guid
		{
			get { return string.IsNullOrEmpty(this.guid) ? this.uniqueName : this.guid; }
		}

		/// <summary>
		/// Gets the hash of <see cref="Guid"/> (<see cref="GraphUtilities.StringToHash"/>), which records save.
		/// </summary>
		public int GuidHash
		{
			get { return GraphUtilities.StringToHash(this.Guid); }
		}

		/// <summary>
		/// Gets the name of the node, unique in its controller.
		/// </summary>
		public string UniqueName
		{
			get { return this.uniqueName; }
		}

		/// <summary>
		/// Gets the statemachine that holds this node; null for the root statemachine. Set when the controller links
		/// its graph.
		/// </summary>
		public SerializedStatemachine Parent { get; internal set; }

		/// <summary>
		/// Gets the outgoing transitions.
		/// </summary>
		internal List<SerializedTransition> Transitions
		{
			get { return this.transitions; }
		}

		#endregion
	}
}

// Stand-in for the maker's framework (elbeRo.Graphs): SerializedNode, a node of a serialized statemachine graph.
namespace elbeRo.Graphs
{
	using System.Collections.Generic;
	using elbeRo.Statemachine;
	using UnityEngine;

	/// <summary>A node of a statemachine graph (a state or a nested statemachine), stored as a sub-asset of its controller. Its outgoing transitions are sub-assets of the node; their targets name other nodes by <see cref="Guid"/>.</summary>
	public abstract class SerializedNode : ScriptableObject
	{
		#region Fields

		[SerializeField]
		private string uniqueName;

		[SerializeField]
		private string guid;

		[SerializeField]
		private List<SerializedTransition> transitions = new List<SerializedTransition>();

		#endregion

		#region Properties

		public string Guid
		{
			get { return string.IsNullOrEmpty(this.guid) ? this.uniqueName : this.guid; }
		}

		public int GuidHash
		{
			get { return GraphUtilities.StringToHash(this.Guid); }
		}

		public string UniqueName
		{
			get { return this.uniqueName; }
		}

		public SerializedStatemachine Parent { get; internal set; }

		internal List<SerializedTransition> Transitions
		{
			get { return this.transitions; }
		}

		#endregion
	}
}

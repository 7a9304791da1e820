// Stand-in for the maker's framework (elbeRo.Statemachine): StatemachineController, the asset holding a statemachine graph.
//
// DATA SHAPE (JSON asset, format in stubs/UnityEngine/Resources.cs). A controller fills "statemachine" (the root, a
// sub-asset) and "parameters" (plain objects: name, type Trigger|Float|Object, floatValue). A statemachine fills
// "uniqueName" and "nodes" (sub-assets: states and nested statemachines; the first is entered). Every node fills
// "uniqueName" (unique in the controller), optionally "guid" (its id and hash source; the unique name when empty) and
// "transitions" (sub-assets: "target" = the id of any node of the controller, "conditions" = sub-assets, all must hold). A state fills "actions" (sub-assets).
// A GameObjectParameter field fills "parameter" (an object parameter's name) or "constant" (a GameObject).
//
//   {
//     "$type": "PetHotel.GameLogic.World.Buildings.BuildingSettings",
//     "parameters": [ { "name": "Upgrade", "type": "Trigger" } ],
//     "statemachine": {
//       "$type": "PetHotel.GameLogic.World.Buildings.Statemachine.BuildingStatemachine",
//       "uniqueName": "Dogs",
//       "nodes": [
//         { "$type": "PetHotel.GameLogic.World.Buildings.Statemachine.BuildingState", "uniqueName": "Locked",
//           "transitions": [ { "$type": "PetHotel.GameLogic.World.Buildings.Statemachine.Transition", "target": "Level 1",
//             "conditions": [ { "$type": "elbeRo.Statemachine.Conditions.TriggerCondition", "parameter": "Upgrade" } ] } ] },
//         { "$type": "PetHotel.GameLogic.World.Buildings.Statemachine.UpgradeState", "uniqueName": "Level 1", "level": 1,
//           "actions": [ { "$type": "PetHotel.GameLogic.World.Buildings.Statemachine.Actions.SetModel",
//             "model": { "constant": { "$prefab": "DogHouse1" } } } ] }
//       ]
//     }
//   }
namespace elbeRo.Statemachine
{
	using System;
	using System.Collections.Generic;
	using System.Reflection;
	using elbeRo.Graphs;
	using elbeRo.Statemachine.Conditions;
	using UnityEngine;

	/// <summary>A statemachine asset: the root statemachine (nodes, transitions, conditions and actions as sub-assets) and the parameters. Links between sub-assets are stored as ids (<see cref="SerializedNode.Guid"/>) and resolved the first time the graph is used. A runtime runs on the asset itself and registers as <see cref="Runtime"/>.</summary>
	public class StatemachineController : ScriptableObject
	{
		#region Fields

		[SerializeField]
		private SerializedStatemachine statemachine;

		[SerializeField]
		private List<StatemachineParameter> parameters = new List<StatemachineParameter>();

		[NonSerialized]
		private bool linked;

		[NonSerialized]
		private Dictionary<SerializedNode, List<SerializedNode>> predecessors;

		#endregion

		#region Properties

		public StatemachineRuntime Runtime { get; internal set; }

		public SerializedStatemachine Statemachine
		{
			get
			{
				this.Link();
				return this.statemachine;
			}
		}

		#endregion

		#region Methods

		public void InitializeParameters(ParameterStore store)
		{
			this.Link();
			for (int i = 0; i < this.parameters.Count; i++)
			{
				if (this.parameters[i] != null)
				{
					this.parameters[i].Bind(store);
				}
			}
		}

		public void SetTrigger(string name)
		{
			this.SetValue(name, true);
		}

		public void SetFloat(string name, float value)
		{
			this.SetValue(name, value);
		}

		public void SetObject(string name, UnityEngine.Object value)
		{
			this.SetValue(name, value);
		}

		public UnityEngine.Object GetObject(string name)
		{
			StatemachineParameter parameter = this.FindParameter(name);
			return parameter != null ? parameter.InstanceValue as UnityEngine.Object : null;
		}

		public StatemachineParameter GetParameter(string name)
		{
			return this.FindParameter(name);
		}

		public SerializedNode BreadthFirstBottomUp(SerializedNode start, Predicate<SerializedNode> predicate)
		{
			this.Link();
			HashSet<SerializedNode> seen = new HashSet<SerializedNode>();
			Queue<SerializedNode> open = new Queue<SerializedNode>();
			seen.Add(start);
			open.Enqueue(start);
			while (open.Count > 0)
			{
				SerializedNode node = open.Dequeue();
				List<SerializedNode> from;
				if (this.predecessors.TryGetValue(node, out from))
				{
					for (int i = 0; i < from.Count; i++)
					{
						if (seen.Add(from[i]))
						{
							if (predicate(from[i]))
							{
								return from[i];
							}

							open.Enqueue(from[i]);
						}
					}
				}
			}

			return null;
		}

		internal StatemachineParameter FindParameter(string name)
		{
			this.Link();
			for (int i = 0; i < this.parameters.Count; i++)
			{
				if (this.parameters[i] != null && this.parameters[i].Name == name)
				{
					return this.parameters[i];
				}
			}

			return null;
		}

		internal void ResetParameters()
		{
			for (int i = 0; i < this.parameters.Count; i++)
			{
				if (this.parameters[i] != null)
				{
					this.parameters[i].Bind(null);
					this.parameters[i].ResetValue();
				}
			}
		}

		internal void ResetTriggers()
		{
			for (int i = 0; i < this.parameters.Count; i++)
			{
				if (this.parameters[i] != null && this.parameters[i].Type == StatemachineParameterType.Trigger)
				{
					this.parameters[i].ResetValue();
				}
			}
		}

		internal void Link()
		{
			if (this.linked)
			{
				return;
			}

			this.linked = true;
			this.predecessors = new Dictionary<SerializedNode, List<SerializedNode>>();
			this.ResetParameters();

			// First pass: parents and ids of every node.
			Dictionary<string, SerializedNode> byGuid = new Dictionary<string, SerializedNode>();
			List<SerializedNode> all = new List<SerializedNode>();
			Queue<SerializedStatemachine> open = new Queue<SerializedStatemachine>();
			this.statemachine.Parent = null;
			this.statemachine.Controller = this;
			open.Enqueue(this.statemachine);
			while (open.Count > 0)
			{
				SerializedStatemachine machine = open.Dequeue();
				foreach (SerializedNode node in machine.Nodes)
				{
					node.Parent = machine;
					all.Add(node);
					byGuid[node.Guid] = node;
					SerializedStatemachine child = node as SerializedStatemachine;
					if (child != null)
					{
						child.Controller = this;
						open.Enqueue(child);
					}
				}
			}

			// Second pass: transitions, conditions and actions.
			foreach (SerializedNode node in all)
			{
				if (node.Parent.DefaultNode == node)
				{
					this.AddPredecessor(node, node.Parent);
				}

				SerializedState state = node as SerializedState;
				if (state != null)
				{
					foreach (SerializedAction action in state.Actions)
					{
						action.Parent = state;
						this.BindParameterFields(action);
					}
				}

				foreach (SerializedTransition transition in node.Transitions)
				{
					transition.Source = node;
					SerializedNode target;
					if (byGuid.TryGetValue(transition.TargetGuid, out target))
					{
						transition.Target = target;
						this.AddPredecessor(target, node);
					}
					else
					{
						Debug.LogError("Statemachine " + this.name + ": transition from " + node.UniqueName + " leads to unknown node " + transition.TargetGuid);
					}

					foreach (SerializedCondition condition in transition.Conditions)
					{
						condition.Parent = transition;
						this.BindParameterFields(condition);
					}
				}
			}
		}

		private void AddPredecessor(SerializedNode node, SerializedNode from)
		{
			List<SerializedNode> list;
			if (!this.predecessors.TryGetValue(node, out list))
			{
				list = new List<SerializedNode>();
				this.predecessors.Add(node, list);
			}

			list.Add(from);
		}

		private void BindParameterFields(object item)
		{
			foreach (FieldInfo field in SerializedFields.Of(item.GetType()))
			{
				if (field.FieldType == typeof(GameObjectParameter))
				{
					((GameObjectParameter)field.GetValue(item)).Bind(this);
				}
			}
		}

		private void SetValue(string name, object value)
		{
			StatemachineParameter parameter = this.FindParameter(name);
			if (parameter == null)
			{
				Debug.LogWarning("Statemachine " + this.name + " has no parameter " + name);
				return;
			}

			parameter.InstanceValue = value;
		}

		#endregion
	}
}

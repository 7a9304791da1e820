// Stand-in for the maker's framework (elbeRo.Statemachine): StatemachineRuntime, runs a controller's graph on frames.
namespace elbeRo.Statemachine
{
	using System;
	using elbeRo.Graphs;
	using UnityEngine;

	/// <summary>
	/// Runs the graph of a <see cref="StatemachineController"/>. The owner calls <see cref="Start"/> once and
	/// <see cref="Update"/> every frame. Each Update advances the time in the current state, takes the first transition
	/// that holds (those of the current state first, then those of each enclosing statemachine outwards), clears the
	/// triggers and enters the target's state (a statemachine is entered through its default node).
	/// </summary>
	public class StatemachineRuntime : IDisposable
	{
		#region Fields

		/// <summary>
		/// The time spent in the current state, in seconds.
		/// </summary>
		protected float time;

		/// <summary>
		/// The current state, or null before Start.
		/// </summary>
		private IState current;

		/// <summary>
		/// Whether the runtime was disposed.
		/// </summary>
		private bool disposed;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates a runtime for the controller, registers it as the controller's runtime and puts the parameters back
		/// to their defaults.
		/// </summary>
		/// <param name="controller">The controller asset.</param>
		public StatemachineRuntime(StatemachineController controller)
		{
			this.Controller = controller;
			controller.Link();
			controller.ResetParameters();
			controller.Runtime = this;
		}

		#endregion

		#region Events

		/// <summary>
		/// Raised after a state is entered (and its actions ran), with the state left before.
		/// </summary>
		public event StateEventHandler OnStateEnter;

		/// <summary>
		/// Raised before a state is left, with the state entered next.
		/// </summary>
		public event StateEventHandler OnStateExit;

		#endregion

		#region Properties

		/// <summary>
		/// Gets the controller.
		/// </summary>
		public StatemachineController Controller { get; private set; }

		/// <summary>
		/// Gets the root statemachine of the controller.
		/// </summary>
		public SerializedStatemachine Statemachine
		{
			get { return this.Controller.Statemachine; }
		}

		#endregion

		#region Operators

		/// <summary>
		/// A runtime tests true while it exists and is not disposed.
		/// </summary>
		/// <param name="runtime">The runtime.</param>
		public static implicit operator bool(StatemachineRuntime runtime)
		{
			return !(runtime is null) && !runtime.disposed;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Enters the default state of the root statemachine.
		/// </summary>
		public virtual void Start()
		{
			SerializedState state = EntryOf(this.Statemachine);
			if (state == null)
			{
				Debug.LogWarning("Statemachine " + this.Controller.name + " has no state to start in");
				return;
			}

			this.SetState(state);
		}

		/// <summary>
		/// Leaves the current state (OnStateExit) and enters the given one: the time restarts at 0, the state's actions
		/// get OnStateEnter in order, then OnStateEnter is raised.
		/// </summary>
		/// <param name="state">The state to enter.</param>
		public virtual void SetState(IState state)
		{
			IState last = this.current;
			if (last != null && this.OnStateExit != null)
			{
				this.OnStateExit(this, last, state);
			}

			this.current = state;
			this.time = 0f;
			if (state == null)
			{
				return;
			}

			SerializedState serialized = state as SerializedState;
			if (serialized != null)
			{
				for (int i = 0; i < serialized.Actions.Count; i++)
				{
					if (serialized.Actions[i] != null)
					{
						serialized.Actions[i].OnStateEnter();
					}
				}
			}

			if (this.OnStateEnter != null)
			{
				this.OnStateEnter(this, state, last);
			}
		}

		/// <summary>
		/// Advances the runtime by one frame (<see cref="Time.deltaTime"/>) and takes at most one transition.
		/// </summary>
		public void Update()
		{
			if (this.disposed || this.current == null)
			{
				return;
			}

			this.time += Time.deltaTime;
			SerializedTransition taken = null;
			SerializedNode node = this.current as SerializedNode;
			while (taken == null && node != null && node.Parent != null)
			{
				for (int i = 0; i < node.Transitions.Count; i++)
				{
					SerializedTransition transition = node.Transitions[i];
					if (transition != null && transition.Target != null && transition.Validate())
					{
						taken = transition;
						break;
					}
				}

				node = node.Parent;
			}

			// Triggers live for one Update; those set by the entered state's actions or handlers stay for the next.
			this.Controller.ResetTriggers();
			if (taken != null)
			{
				SerializedState state = EntryOf(taken.Target);
				if (state != null)
				{
					this.SetState(state);
				}
				else
				{
					Debug.LogWarning("Statemachine " + this.Controller.name + ": " + taken.Target.UniqueName + " has no state to enter");
				}
			}
		}

		/// <summary>
		/// Stops the runtime without leaving the current state (no OnStateExit) and unregisters it from the controller.
		/// Handlers stay subscribed; a Dispose from a state's action still lets that state's OnStateEnter be raised.
		/// </summary>
		public void Dispose()
		{
			this.disposed = true;
			this.current = null;
			if (this.Controller.Runtime == this)
			{
				this.Controller.Runtime = null;
			}
		}

		/// <summary>
		/// Gets the state entered for a node: the node itself for a state, the default node's entry for a statemachine.
		/// </summary>
		/// <param name="node">The node.</param>
		/// <returns>The state, or null when a statemachine is empty.</returns>
		private static SerializedState EntryOf(SerializedNode node)
		{
			while (node is SerializedStatemachine)
			{
				node = ((SerializedStatemachine)node).DefaultNode;
			}

			return node as SerializedState;
		}

		#endregion
	}
}

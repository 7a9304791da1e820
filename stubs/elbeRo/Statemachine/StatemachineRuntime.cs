// Stand-in for the maker's framework (elbeRo.Statemachine): StatemachineRuntime, runs a controller's graph on frames.
namespace elbeRo.Statemachine
{
	using System;
	using elbeRo.Graphs;
	using UnityEngine;

	/// <summary>Runs the graph of a <see cref="StatemachineController"/>. The owner calls <see cref="Start"/> once and <see cref="Update"/> every frame. Each Update advances the time in the current state, takes the first transition that holds (those of the current state first, then those of each enclosing statemachine outwards), clears the triggers and enters the target's state (a statemachine is entered through its first node).</summary>
	public class StatemachineRuntime : IDisposable
	{
		#region Fields

		protected float time;

		private IState current;

		private bool disposed;

		#endregion

		#region Constructors

		public StatemachineRuntime(StatemachineController controller)
		{
			this.Controller = controller;
			controller.Link();
			controller.ResetParameters();
			controller.Runtime = this;
		}

		#endregion

		#region Events

		public event StateEventHandler OnStateEnter;

		public event StateEventHandler OnStateExit;

		#endregion

		#region Properties

		public StatemachineController Controller { get; private set; }

		public SerializedStatemachine Statemachine
		{
			get { return this.Controller.Statemachine; }
		}

		#endregion

		#region Operators

		public static implicit operator bool(StatemachineRuntime runtime)
		{
			return !(runtime is null) && !runtime.disposed;
		}

		#endregion

		#region Methods

		public virtual void Start()
		{
			this.SetState(EntryOf(this.Statemachine));
		}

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
					serialized.Actions[i].OnStateEnter();
				}
			}

			if (this.OnStateEnter != null)
			{
				this.OnStateEnter(this, state, last);
			}
		}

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
					if (transition.Target != null && transition.Validate())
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
				this.SetState(EntryOf(taken.Target));
			}
		}

		public void Dispose()
		{
			this.disposed = true;
			this.current = null;
			if (this.Controller.Runtime == this)
			{
				this.Controller.Runtime = null;
			}
		}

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

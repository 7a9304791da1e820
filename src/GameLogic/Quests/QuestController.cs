using System;
using System.Collections.Generic;
using PetHotel.GameLogic.Quests.Goals;
using PetHotel.GameLogic.Quests.Records;

namespace PetHotel.GameLogic.Quests
{
	/// <summary>
	/// The runtime side of an active quest: offers reported progress to the quest's goals and
	/// keeps the counts on its record.
	/// </summary>
	public sealed class QuestController : IDisposable
	{
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="PetHotel.GameLogic.Quests.QuestController"/> class
		/// and links it with its record.
		/// </summary>
		/// <param name="record">The quest.</param>
		public QuestController(QuestRecord record)
		{
			this.Record = record;
			this.Record.Controller = this;
		}
		#endregion


		#region Properties
		/// <summary>Gets the quest.</summary>
		public QuestRecord Record { get; private set; }

		/// <summary>Gets whether every goal of the quest is reached.</summary>
		public bool IsComplete
		{
			get
			{
				List<AbstractGoal> goals = this.Record.Settings.Goals;

				for(int i = 0; i < goals.Count; i++)
				{
					if(this.Record.GetProgress(i) < goals[i].Amount)
					{
						return false;
					}
				}

				return true;
			}
		}
		#endregion


		#region Methods
		/// <summary>
		/// Adds progress to every unfinished goal of the progress's kind that accepts it; a goal
		/// does not count past its amount.
		/// </summary>
		/// <returns><c>true</c> if some goal moved.</returns>
		/// <param name="progress">The progress.</param>
		public bool TryProgress(QuestProgress progress)
		{
			if(progress.Amount <= 0)
			{
				return false;
			}

			bool changed = false;
			List<AbstractGoal> goals = this.Record.Settings.Goals;

			for(int i = 0; i < goals.Count; i++)
			{
				AbstractGoal goal = goals[i];
				int current = this.Record.GetProgress(i);

				if(goal && progress.GoalType.IsInstanceOfType(goal) && current < goal.Amount && goal.Accepts(progress))
				{
					this.Record.SetProgress(i, Math.Min(goal.Amount, current + progress.Amount));
					changed = true;
				}
			}

			return changed;
		}

		/// <summary>Unlinks the controller from its record.</summary>
		public void Dispose()
		{
			if(this.Record.Controller == this)
			{
				this.Record.Controller = null;
			}
		}
		#endregion
	}
}

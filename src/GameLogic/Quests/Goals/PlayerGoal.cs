using UnityEngine;

namespace PetHotel.GameLogic.Quests.Goals
{
	/// <summary>
	/// A goal counting one kind of player action, e.g. credits earned from missions or days
	/// passed.
	/// </summary>
	public sealed class PlayerGoal : AbstractGoal
	{
		#region Types
		/// <summary>The player actions a goal can count.</summary>
		public enum TriggerType
		{
			/// <summary>Credits paid as mission rewards.</summary>
			MissionReward,

			/// <summary>Credits earned in any way.</summary>
			AddCredits,

			/// <summary>Credits spent.</summary>
			RemoveCredits,

			/// <summary>Days ended.</summary>
			DayCycle,

			/// <summary>Daily spins made.</summary>
			DailySpin
		}
		#endregion


		#region Variables
		/// <summary>The action counted.</summary>
		[SerializeField]
		private TriggerType trigger;
		#endregion


		#region Methods
		/// <inheritdoc/>
		public override bool Accepts(QuestProgress progress)
		{
			TriggerType progressTrigger;

			return progress.TryGetParameter("trigger", out progressTrigger) && progressTrigger == this.trigger;
		}
		#endregion
	}
}

using PetHotel.GameLogic.Quests.Records;

namespace PetHotel.Events.Quests
{
	/// <summary>Sent by LocalPlayer after a quest was accepted and registered with the QuestManager.</summary>
	public sealed class QuestStarted
	{
		#region Properties
		/// <summary>Gets or sets the quest.</summary>
		public QuestRecord Quest { get; set; }
		#endregion
	}
}

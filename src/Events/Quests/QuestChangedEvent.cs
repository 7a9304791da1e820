using PetHotel.GameLogic.Quests.Records;

namespace PetHotel.Events.Quests
{
	/// <summary>Sent by the QuestManager when reported progress moved a quest's goals.</summary>
	public sealed class QuestChangedEvent
	{
		#region Properties
		/// <summary>Gets or sets the quest.</summary>
		public QuestRecord Quest { get; set; }
		#endregion
	}
}

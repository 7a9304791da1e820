using PetHotel.GameLogic.Quests.Records;

namespace PetHotel.Events.Quests
{
	/// <summary>Sent by LocalPlayer after a succeeded quest was claimed and removed.</summary>
	public sealed class QuestFinished
	{
		#region Properties
		/// <summary>Gets or sets the quest.</summary>
		public QuestRecord Quest { get; set; }
		#endregion
	}
}

using PetHotel.GameLogic.Quests.Records;

namespace PetHotel.Events.Quests
{
	/// <summary>Sent by LocalPlayer once every goal of a quest is reached; its reward can then be claimed.</summary>
	public sealed class QuestSucceeded
	{
		#region Properties
		/// <summary>Gets or sets the quest.</summary>
		public QuestRecord Quest { get; set; }
		#endregion
	}
}

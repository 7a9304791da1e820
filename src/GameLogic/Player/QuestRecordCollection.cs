using System;
using System.Runtime.Serialization;
using PetHotel.GameLogic.Quests.Records;

namespace PetHotel.GameLogic.Player
{
	/// <summary>The player's active quests; the quest at index i fills quest slot i.</summary>
	[Serializable]
	[DataContract]
	public sealed class QuestRecordCollection : RecordCollection<QuestRecord>
	{
		#region Methods
		/// <summary>Gets the quest in a slot.</summary>
		/// <returns>The quest, or null when the slot is empty.</returns>
		/// <param name="index">The slot.</param>
		public QuestRecord GetQuest(int index)
		{
			return index >= 0 && index < this.records.Count ? this.records[index] : null;
		}
		#endregion
	}
}

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PetHotel.GameLogic.Quests.Records;

namespace PetHotel.GameLogic.Player
{
	/// <summary>The player's active quests; the quest at index i fills quest slot i.</summary>
	[Serializable]
	[DataContract]
	public sealed class QuestRecordCollection
	{
		#region Variables
		/// <summary>The records.</summary>
		[DataMember]
		private List<QuestRecord> records = new List<QuestRecord>();
		#endregion


		#region Properties
		/// <summary>Gets the number of active quests.</summary>
		public int Count
		{
			get { return this.records.Count; }
		}
		#endregion


		#region Methods
		/// <summary>Gets the quest in a slot.</summary>
		/// <returns>The quest, or null when the slot is empty.</returns>
		/// <param name="index">The slot.</param>
		public QuestRecord GetQuest(int index)
		{
			return index >= 0 && index < this.records.Count ? this.records[index] : null;
		}

		/// <summary>Adds a quest to the first free slot.</summary>
		/// <param name="questRecord">The quest.</param>
		public void Add(QuestRecord questRecord)
		{
			this.records.Add(questRecord);
		}

		/// <summary>Removes a quest; the quests behind it move up one slot.</summary>
		/// <returns><c>true</c> if it was there.</returns>
		/// <param name="questRecord">The quest.</param>
		public bool Remove(QuestRecord questRecord)
		{
			return this.records.Remove(questRecord);
		}

		/// <summary>Gets whether a quest is in the collection, by reference.</summary>
		/// <returns><c>true</c> if it is.</returns>
		/// <param name="questRecord">The quest.</param>
		public bool Contains(QuestRecord questRecord)
		{
			return this.records.Contains(questRecord);
		}

		/// <summary>Finds the first quest matching a predicate.</summary>
		/// <returns>The quest, or null.</returns>
		/// <param name="predicate">The predicate.</param>
		public QuestRecord FindFirst(Predicate<QuestRecord> predicate)
		{
			for(int i = 0; i < this.records.Count; i++)
			{
				if(predicate(this.records[i]))
				{
					return this.records[i];
				}
			}

			return null;
		}

		/// <summary>Repairs the list, which the serializer leaves null when it was missing.</summary>
		/// <param name="context">The streaming context.</param>
		[OnDeserialized]
		private void OnDeserialized(StreamingContext context)
		{
			if(this.records == null)
			{
				this.records = new List<QuestRecord>();
			}
		}
		#endregion
	}
}

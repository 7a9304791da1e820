using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PetHotel.GameLogic.Missions;

namespace PetHotel.GameLogic.Player
{
	/// <summary>The missions the player accepted and has not finished yet, in acceptance order.</summary>
	[Serializable]
	[DataContract]
	public sealed class MissionRecordCollection
	{
		#region Variables
		/// <summary>The records.</summary>
		[DataMember]
		private List<MissionRecord> records = new List<MissionRecord>();
		#endregion


		#region Properties
		/// <summary>Gets the number of missions.</summary>
		public int Count
		{
			get { return this.records.Count; }
		}
		#endregion


		#region Methods
		/// <summary>Adds a mission.</summary>
		/// <param name="missionRecord">The mission.</param>
		public void Add(MissionRecord missionRecord)
		{
			this.records.Add(missionRecord);
		}

		/// <summary>Removes a mission.</summary>
		/// <returns><c>true</c> if it was there.</returns>
		/// <param name="missionRecord">The mission.</param>
		public bool Remove(MissionRecord missionRecord)
		{
			return this.records.Remove(missionRecord);
		}

		/// <summary>Gets whether a mission is in the collection, by reference.</summary>
		/// <returns><c>true</c> if it is.</returns>
		/// <param name="missionRecord">The mission.</param>
		public bool Contains(MissionRecord missionRecord)
		{
			return this.records.Contains(missionRecord);
		}

		/// <summary>Finds the first mission matching a predicate.</summary>
		/// <returns>The mission, or null.</returns>
		/// <param name="predicate">The predicate.</param>
		public MissionRecord FindFirst(Predicate<MissionRecord> predicate)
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

		/// <summary>Runs a callback for each mission, over a snapshot, so the callback may remove missions.</summary>
		/// <param name="callback">The callback.</param>
		public void ForEachMission(Action<MissionRecord> callback)
		{
			MissionRecord[] snapshot = this.records.ToArray();

			for(int i = 0; i < snapshot.Length; i++)
			{
				callback(snapshot[i]);
			}
		}

		/// <summary>Repairs the list, which the serializer leaves null when it was missing.</summary>
		/// <param name="context">The streaming context.</param>
		[OnDeserialized]
		private void OnDeserialized(StreamingContext context)
		{
			if(this.records == null)
			{
				this.records = new List<MissionRecord>();
			}
		}
		#endregion
	}
}

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PetHotel.GameLogic.World.Buildings;

namespace PetHotel.GameLogic.Player
{
	/// <summary>The player's building records, one per building asset, in the order they were created.</summary>
	[Serializable]
	[DataContract]
	public sealed class BuildingRecordCollection
	{
		#region Variables
		/// <summary>The records.</summary>
		[DataMember]
		private List<BuildingRecord> records = new List<BuildingRecord>();
		#endregion


		#region Methods
		/// <summary>Finds the record of a building asset, or creates and adds one.</summary>
		/// <returns>The record, or null for a missing asset.</returns>
		/// <param name="settings">The building asset.</param>
		public BuildingRecord LoadOrCreateRecord(BuildingSettings settings)
		{
			if(!settings)
			{
				return null;
			}

			BuildingRecord record = this.records.Find((r) => { return r.Settings == settings; });

			if(record == null)
			{
				record = new BuildingRecord(settings);
				this.records.Add(record);
			}

			return record;
		}

		/// <summary>Finds the first building matching a predicate.</summary>
		/// <returns>The building, or null.</returns>
		/// <param name="predicate">The predicate.</param>
		public BuildingRecord FindFirst(Predicate<BuildingRecord> predicate)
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

		/// <summary>Finds the first enclosure matching a predicate, searching the buildings in order.</summary>
		/// <returns>The enclosure, or null.</returns>
		/// <param name="predicate">The predicate.</param>
		public EnclosureRecord FindFirstEnclosure(Predicate<EnclosureRecord> predicate)
		{
			for(int i = 0; i < this.records.Count; i++)
			{
				EnclosureRecord enclosure = this.records[i].FindFirst(predicate);

				if(enclosure)
				{
					return enclosure;
				}
			}

			return null;
		}

		/// <summary>Runs a callback for each building, over a snapshot.</summary>
		/// <param name="callback">The callback.</param>
		public void ForEachBuilding(Action<BuildingRecord> callback)
		{
			BuildingRecord[] snapshot = this.records.ToArray();

			for(int i = 0; i < snapshot.Length; i++)
			{
				callback(snapshot[i]);
			}
		}

		/// <summary>Runs a callback for each enclosure of each building.</summary>
		/// <param name="callback">The callback.</param>
		public void ForEachEnclosure(Action<EnclosureRecord> callback)
		{
			this.ForEachBuilding((building) => { building.ForEachEnclosure(callback); });
		}

		/// <summary>Repairs the list, which the serializer leaves null when it was missing.</summary>
		/// <param name="context">The streaming context.</param>
		[OnDeserialized]
		private void OnDeserialized(StreamingContext context)
		{
			if(this.records == null)
			{
				this.records = new List<BuildingRecord>();
			}
		}
		#endregion
	}
}

using System;
using System.Runtime.Serialization;
using PetHotel.GameLogic.Missions;

namespace PetHotel.GameLogic.Player
{
	/// <summary>The missions the player accepted and has not finished yet, in acceptance order.</summary>
	[Serializable]
	[DataContract]
	public sealed class MissionRecordCollection : RecordCollection<MissionRecord>
	{
		#region Methods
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
		#endregion
	}
}

using System;
using PetHotel.GameLogic.Player;

namespace PetHotel.Events.Player
{
	/// <summary>
	/// Sent by AbstractPlayer whenever the credits or the day counter of a player's record change,
	/// so displays can follow without polling.
	/// </summary>
	public sealed class PlayerRecordEvent
	{
		#region Types
		/// <summary>What changed on the record; a flag set.</summary>
		[Flags]
		public enum RecordChangeType
		{
			/// <summary>The credits changed.</summary>
			Credits = 1,

			/// <summary>The day counter changed.</summary>
			Days = 2
		}
		#endregion


		#region Properties
		/// <summary>Gets or sets the player whose record changed.</summary>
		public IPlayer Player { get; set; }

		/// <summary>Gets or sets what changed.</summary>
		public RecordChangeType Type { get; set; }
		#endregion
	}
}

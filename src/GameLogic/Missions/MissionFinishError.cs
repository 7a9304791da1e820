using System;

namespace PetHotel.GameLogic.Missions
{
	/// <summary>Why a mission cannot be finished; a flag set.</summary>
	[Flags]
	public enum MissionFinishError
	{
		/// <summary>No error: the mission can be, or was, finished.</summary>
		None = 0,

		/// <summary>Set by MissionRecord.CanFinish while days of the mission are left.</summary>
		AlreadyFinished = 1,

		/// <summary>The mission is not among the player's accepted missions.</summary>
		NotAccepted = 2
	}
}

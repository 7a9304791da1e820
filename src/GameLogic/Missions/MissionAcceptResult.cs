namespace PetHotel.GameLogic.Missions
{
	/// <summary>The outcome of offering a mission to a player.</summary>
	public enum MissionAcceptResult
	{
		/// <summary>The mission was accepted and its animals moved into the enclosure.</summary>
		Success,

		/// <summary>The player declined the mission.</summary>
		Denied,

		/// <summary>The mission has no animals or no enclosure.</summary>
		InvalidMission,

		/// <summary>The mission's enclosure is still locked.</summary>
		EnclosureLocked,

		/// <summary>The mission's enclosure already holds animals.</summary>
		EnclosureOccupied,

		/// <summary>The mission was accepted before.</summary>
		AlreadyAccepted
	}
}

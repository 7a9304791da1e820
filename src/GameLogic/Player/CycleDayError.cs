using System;

namespace PetHotel.GameLogic.Player
{
	/// <summary>Why a day cannot end yet; a flag set, so several reasons can be reported at once.</summary>
	[Flags]
	public enum CycleDayError
	{
		/// <summary>Nothing stops the day from ending.</summary>
		None = 0,

		/// <summary>Some enclosure still has to be cleaned.</summary>
		EnclosureIsDirty = 1,

		/// <summary>An occupied enclosure has an empty food bowl.</summary>
		AnimalNeedsFood = 2,

		/// <summary>An occupied enclosure has an empty water bowl.</summary>
		AnimalNeedsWater = 4
	}
}

namespace PetHotel.GameLogic.World.Buildings {
	/// <summary>
	/// The fill state of a food or water bowl. Empty is the value a new enclosure record starts with
	/// and the one the day end resets the bowls to.
	/// </summary>
	public enum BowlState {
		/// <summary>Nothing in the bowl; the animals need it filled before the day can end.</summary>
		Empty = 0,

		/// <summary>The bowl was filled and partly eaten or drunk; it does not count as empty.</summary>
		WasFilled,

		/// <summary>The bowl is full.</summary>
		Filled
	}
}

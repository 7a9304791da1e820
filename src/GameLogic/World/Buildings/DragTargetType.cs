namespace PetHotel.GameLogic.World.Buildings {
	/// <summary>
	/// What an enclosure drag target accepts. A drag item of the enclosure minigame highlights every
	/// target whose type equals its own, so the values are compared one to one (no flags).
	/// </summary>
	public enum DragTargetType {
		/// <summary>The default of a target that takes no care item.</summary>
		Move = 0,

		/// <summary>Takes food (the food bowl).</summary>
		Food,

		/// <summary>Takes water (the water bowl).</summary>
		Water,

		/// <summary>Takes the cleaning tool.</summary>
		Clean,

		/// <summary>Takes a treat.</summary>
		Treat,

		/// <summary>Takes the petting hand.</summary>
		Pet,

		/// <summary>Takes the item that starts the animal's custom minigame.</summary>
		CustomMinigame
	}
}

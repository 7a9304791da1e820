namespace PetHotel.GameLogic.World.Buildings {
	/// <summary>
	/// The answer to "can this upgrade state of a building be bought now". NoError (0) is the only
	/// value that allows the upgrade.
	/// </summary>
	public enum UpgradeError {
		/// <summary>The upgrade can be bought, or was bought.</summary>
		NoError = 0,

		/// <summary>The building record or the upgrade state is missing.</summary>
		InvalidArguments,

		/// <summary>The building itself is still locked.</summary>
		BuildingLocked,

		/// <summary>The upgrade state is already unlocked.</summary>
		AlreadyUnlocked,

		/// <summary>The level before this one is not unlocked yet, or there is none.</summary>
		PreviousLevelLocked,

		/// <summary>The player cannot pay the costs of the upgrade state.</summary>
		NotEnoughCredits
	}
}

using System;


namespace PetHotel.GameLogic.Animals
{
	/// <summary>
	/// The kind of an animal. Each value is its own bit, so a building or a mission can take several
	/// kinds at once (for example Hamster | Rat); there are no combined members.
	/// </summary>
	[Flags]
	public enum AnimalType
	{
		/// <summary>Cat.</summary>
		Cat = 1,

		/// <summary>Dog.</summary>
		Dog = 2,

		/// <summary>Hamster.</summary>
		Hamster = 4,

		/// <summary>Rat.</summary>
		Rat = 8,

		/// <summary>Chinchilla.</summary>
		Chinchilla = 16
	}
}

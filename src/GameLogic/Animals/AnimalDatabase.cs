using elbeRo.Database;

namespace PetHotel.GameLogic.Animals
{
	/// <summary>
	/// Database asset of all animal settings; MissionSettings loads it through Data.TryGetDatabase
	/// to pick the animals of a mission.
	/// </summary>
	public sealed class AnimalDatabase : AbstractDatabase<AnimalSettings>
	{
	}
}

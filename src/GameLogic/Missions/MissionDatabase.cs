using elbeRo.Database;

namespace PetHotel.GameLogic.Missions
{
	/// <summary>Database asset of the missions that MissionManager offers.</summary>
	public sealed class MissionDatabase : AbstractDatabase<MissionSettings>
	{
	}
}

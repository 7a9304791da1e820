using elbeRo.Database;
using elbeRo.Social.Achievements;

namespace PetHotel.Platform.Social.Achievements
{
	/// <summary>
	/// An achievement of the platform's game services, as an entry of the
	/// <see cref="AchievementDatabase"/>.
	/// </summary>
	public sealed class AchievementSettings : IdAsset, IAchievement
	{
	}
}

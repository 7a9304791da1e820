/*
 * Static helpers over the achievement settings database. One visits each achievement with a
 * callback; the other copies them all into an IAchievement array. When no database is registered,
 * the first does nothing and the second returns an empty array.
 */
using elbeRo.Database;
using elbeRo.Social.Achievements;
using UnityEngine;

namespace PetHotel.Platform.Social.Achievements
{
    public sealed class AchievementDatabase : AbstractDatabase<AchievementSettings>
    {
        public delegate void AchievementDelegate(AchievementSettings achievement);

        public static void ForEachAchievement(AchievementDelegate callback)
        {
            AbstractDatabase<AchievementSettings> db;

            if (Data.TryGetDatabase(out db))
            {
                AchievementDatabase database = (AchievementDatabase)db;
                for (int i = database.GetAssetCount(), c = 0; c < i; ++c)
                {
                    AchievementSettings achievement = database.GetAssetAt(c);
                    // Null or destroyed entries are skipped, and nothing is invoked when callback
                    // is null.
                    if (achievement && callback != null) callback.Invoke(achievement);
                }
            }
        }

        public static IAchievement[] GetAchievements()
        {
            AbstractDatabase<AchievementSettings> db;

            if (Data.TryGetDatabase(out db))
            {
                AchievementDatabase database = (AchievementDatabase)db;
                IAchievement[] achievements = new IAchievement[database.GetAssetCount()];
                for (int i = 0; i < achievements.Length; ++i)
                {
                    // Unlike ForEachAchievement, this copies entries without a null check, so the
                    // array keeps one slot per asset.
                    achievements[i] = database.GetAssetAt(i);
                }
                return achievements;
            }
            // Returns an empty array instead of null, so callers can loop over the result without
            // checking.
            return new IAchievement[0];
        }
    }
}

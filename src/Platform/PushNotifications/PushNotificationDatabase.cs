/*
 * Typed database for push notification settings assets, with no members of its own.
 */
using elbeRo.Database;
using UnityEngine;

namespace PetHotel.Platform.PushNotifications
{
    public sealed class PushNotificationDatabase : AbstractDatabase<PushNotificationSettings>
    {
    }
}

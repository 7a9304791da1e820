/*
 * Serialized data for one push notification: its localized title and message, a delay stored as
 * seconds, and whether it repeats.
 */
using System;
using elbeRo;
using elbeRo.Attributes;
using elbeRo.Database;
using UnityEngine;

namespace PetHotel.Platform.PushNotifications
{
    public sealed class PushNotificationSettings : IdAsset
    {
        [SerializeField, HideInInspector, LocalizedString]
        string title;

        [SerializeField, HideInInspector, LocalizedString]
        string message;

        [SerializeField, TimeSpan]
        float time;

        [SerializeField]
        bool repeating;

        public TimeSpan TimeSpan
        {
            // Converts the stored float seconds; a stored value of 90 gives a TimeSpan of 1 minute
            // 30 seconds.
            get { return TimeSpan.FromSeconds(time); }
        }

        public string Title
        {
            get { return title; }
        }

        public string Message
        {
            get { return message; }
        }

        public bool Repeating
        {
            get { return repeating; }
        }
    }
}

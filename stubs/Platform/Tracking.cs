// Stand-in for the analytics service: every tracked event becomes one Debug.Log line.
using PetHotel.GameLogic.Animals;
using UnityEngine;

namespace PetHotel.Platform
{
	/// <summary>
	/// Analytics events of the game. Here each event is written to the log as one line starting
	/// with "Tracking:".
	/// </summary>
	public static class Tracking
	{
		#region Methods
		/// <summary>
		/// A mission was accepted.
		/// </summary>
		/// <param name="animalType">The type of the mission's first animal.</param>
		public static void LogMissionStart(AnimalType animalType)
		{
			Tracking.Log("MissionStart", "animalType=" + animalType);
		}

		/// <summary>
		/// A mission's reward was claimed.
		/// </summary>
		/// <param name="bonus"><c>true</c> if the reward was raised by a rewarded video.</param>
		/// <param name="satisfaction">The mission's average satisfaction.</param>
		public static void LogMissionFinished(bool bonus, int satisfaction)
		{
			Tracking.Log("MissionFinished", "bonus=" + bonus + " satisfaction=" + satisfaction);
		}

		/// <summary>
		/// Something happened to a store item.
		/// </summary>
		/// <param name="itemName">The item's name.</param>
		/// <param name="action">What happened.</param>
		/// <param name="days">The player's current day.</param>
		public static void LogIAPEvent(string itemName, string action, int days)
		{
			Tracking.Log("IAP", "item=" + itemName + " action=" + action + " days=" + days);
		}

		/// <summary>
		/// A button of the start screen was pressed.
		/// </summary>
		/// <param name="button">The button.</param>
		public static void LogStartscreenButtonEvent(string button)
		{
			Tracking.Log("StartscreenButton", "button=" + button);
		}

		/// <summary>
		/// Writes one event line.
		/// </summary>
		/// <param name="eventName">The event.</param>
		/// <param name="values">The event's values.</param>
		private static void Log(string eventName, string values)
		{
			Debug.Log("Tracking: " + eventName + " " + values);
		}
		#endregion
	}
}

// Stand-in for the analytics service: every tracked event becomes one Debug.Log line.
using PetHotel.GameLogic.Animals;
using UnityEngine;

namespace PetHotel.Platform
{
	/// <summary>Analytics events of the game. Here each event is written to the log as one line starting with "Tracking:".</summary>
	public static class Tracking
	{
		#region Methods
		public static void LogMissionStart(AnimalType animalType)
		{
			Tracking.Log("MissionStart", "animalType=" + animalType);
		}

		public static void LogMissionFinished(bool bonus, int satisfaction)
		{
			Tracking.Log("MissionFinished", "bonus=" + bonus + " satisfaction=" + satisfaction);
		}

		public static void LogIAPEvent(string itemName, string action, int days)
		{
			Tracking.Log("IAP", "item=" + itemName + " action=" + action + " days=" + days);
		}

		public static void LogStartscreenButtonEvent(string button)
		{
			Tracking.Log("StartscreenButton", "button=" + button);
		}

		private static void Log(string eventName, string values)
		{
			Debug.Log("Tracking: " + eventName + " " + values);
		}
		#endregion
	}
}

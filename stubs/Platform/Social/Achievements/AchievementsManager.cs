// Stand-in for the platform game services (sign-in and achievements): sign-in is always refused.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PetHotel.Platform.Social.Achievements
{
	/// <summary>Achievements of the platform's game services. Progress is kept locally as pending until the player is signed in; here every sign-in is refused, so it stays pending and nothing is reported or shown.</summary>
	public sealed class AchievementsManager : Singleton<AchievementsManager>
	{
		#region Events
		public static event Action OnAuthenticated;
		#endregion


		#region Variables
		private Dictionary<string, int> pending = new Dictionary<string, int>();
		#endregion


		#region Properties
		public bool IsAuthenticated
		{
			get { return false; }
		}
		#endregion


		#region Methods
		public static void TrackAchievement(string id, int amount)
		{
			Dictionary<string, int> pending = AchievementsManager.Instance.pending;
			int current;
			pending.TryGetValue(id, out current);
			pending[id] = current + amount;

			Debug.Log("AchievementsManager: " + id + " +" + amount + " (pending " + pending[id] + ", not signed in)");
		}

		public void Initialize(Action<bool> callback)
		{
			Debug.Log("AchievementsManager: sign-in refused.");

			if(callback != null)
			{
				callback(false);
			}
		}

		public void CheckPendingAchievements()
		{
			this.LogNotSignedIn();
		}

		public void CheckAllAchievements(bool silent)
		{
			this.LogNotSignedIn();
		}

		public void ShowDefaultAchievementsOverlay(bool animated)
		{
			this.LogNotSignedIn();
		}

		private void LogNotSignedIn()
		{
			Debug.Log("AchievementsManager: not signed in; " + this.pending.Count + " achievement(s) with pending progress.");
		}
		#endregion
	}
}

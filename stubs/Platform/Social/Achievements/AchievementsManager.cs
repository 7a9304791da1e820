// Stand-in for the platform game services (sign-in and achievements): sign-in is always refused.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PetHotel.Platform.Social.Achievements
{
	/// <summary>
	/// Achievements of the platform's game services. Progress is kept locally as pending until
	/// the player is signed in; here every sign-in is refused, so it stays pending and nothing is
	/// reported or shown.
	/// </summary>
	public sealed class AchievementsManager : Singleton<AchievementsManager>
	{
		#region Events
		/// <summary>
		/// Raised when the player has signed in; never here.
		/// </summary>
		public static event Action OnAuthenticated;
		#endregion


		#region Variables
		/// <summary>
		/// The progress not reported yet, by achievement id.
		/// </summary>
		private Dictionary<string, int> pending = new Dictionary<string, int>();
		#endregion


		#region Properties
		/// <summary>
		/// Gets whether the player is signed in; never here.
		/// </summary>
		public bool IsAuthenticated
		{
			get { return false; }
		}
		#endregion


		#region Methods
		/// <summary>
		/// Adds progress toward an achievement; kept as pending while not signed in.
		/// </summary>
		/// <param name="id">The achievement id, e.g. "Collect".</param>
		/// <param name="amount">The progress.</param>
		public static void TrackAchievement(string id, int amount)
		{
			Dictionary<string, int> pending = AchievementsManager.Instance.pending;
			int current;
			pending.TryGetValue(id, out current);
			pending[id] = current + amount;

			Debug.Log("AchievementsManager: " + id + " +" + amount + " (pending " + pending[id] + ", not signed in)");
		}

		/// <summary>
		/// Signs the player in; the callback receives whether it worked. Always refused here.
		/// </summary>
		/// <param name="callback">Receives whether the sign-in worked.</param>
		public void Initialize(Action<bool> callback)
		{
			Debug.Log("AchievementsManager: sign-in refused.");

			if(callback != null)
			{
				callback(false);
			}
		}

		/// <summary>
		/// Reports the pending progress; needs a signed-in player, so it stays pending here.
		/// </summary>
		public void CheckPendingAchievements()
		{
			this.LogNotSignedIn();
		}

		/// <summary>
		/// Reports every achievement already reached; needs a signed-in player, so nothing is
		/// reported here.
		/// </summary>
		/// <param name="silent"><c>true</c> to report without showing anything.</param>
		public void CheckAllAchievements(bool silent)
		{
			this.LogNotSignedIn();
		}

		/// <summary>
		/// Shows the platform's achievements overlay; needs a signed-in player.
		/// </summary>
		/// <param name="animated"><c>true</c> to animate the overlay.</param>
		public void ShowDefaultAchievementsOverlay(bool animated)
		{
			this.LogNotSignedIn();
		}

		/// <summary>
		/// Writes that the services are not reachable without a signed-in player.
		/// </summary>
		private void LogNotSignedIn()
		{
			Debug.Log("AchievementsManager: not signed in; " + this.pending.Count + " achievement(s) with pending progress.");
		}
		#endregion
	}
}

// Stand-in for the ad network SDK (interstitials and rewarded videos): no ad is ever available, unless a test makes a rewarded video available and watched.
using System;
using System.Collections;
using UnityEngine;

namespace PetHotel.Platform.Ads
{
	/// <summary>Interstitial and rewarded-video ads. No ad ever becomes available here: waiting for an interstitial ends after its timeout reporting false, and a rewarded video is neither available nor shown unless a test sets <see cref="SimulateRewardedVideoWatched"/>.</summary>
	public sealed class SupersonicManager : MonoBehaviourSingleton<SupersonicManager>
	{
		#region Fields
		private bool simulateRewardedVideoWatched;
		#endregion


		#region Events
		public event Action<bool> OnRewardedVideoAvailabilityChanged;
		#endregion


		#region Properties
		public bool InterstitialAvailable
		{
			get { return false; }
		}

		public bool IsPreloadingInterstitial
		{
			get { return false; }
		}

		public bool RewardedVideoAvailable
		{
			get { return this.simulateRewardedVideoWatched; }
		}

		public bool SimulateRewardedVideoWatched
		{
			get { return this.simulateRewardedVideoWatched; }
			set
			{
				this.simulateRewardedVideoWatched = value;

				if(this.OnRewardedVideoAvailabilityChanged != null)
				{
					this.OnRewardedVideoAvailabilityChanged(value);
				}
			}
		}
		#endregion


		#region Methods
		public void PreloadInterstitial()
		{
			Debug.Log("SupersonicManager: no interstitial available.");
		}

		public IEnumerator PreloadAndShowInterstitial(string placement, Action<bool> callback, float maxWait)
		{
			this.PreloadInterstitial();

			float waited = 0f;

			while(waited < maxWait)
			{
				yield return null;
				waited += Time.deltaTime;
			}

			Debug.Log("SupersonicManager: interstitial '" + placement + "' not shown.");

			if(callback != null)
			{
				callback(false);
			}
		}

		public void ShowRewardedVideo(string placement, Action<bool> callback)
		{
			bool watched = this.SimulateRewardedVideoWatched;

			Debug.Log("SupersonicManager: rewarded video '" + placement + "' " + (watched ? "watched." : "not shown."));

			if(callback != null)
			{
				callback(watched);
			}
		}
		#endregion
	}
}

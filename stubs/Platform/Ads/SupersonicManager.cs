// Stand-in for the ad network SDK (interstitials and rewarded videos): no ad is ever available.
using System;
using System.Collections;
using UnityEngine;

namespace PetHotel.Platform.Ads
{
	/// <summary>
	/// Interstitial and rewarded-video ads. No ad ever becomes available here: waiting for an
	/// interstitial ends after its timeout reporting false, and a rewarded video reports that it
	/// was not shown unless a test sets <see cref="SimulateRewardedVideoWatched"/>.
	/// </summary>
	public sealed class SupersonicManager : MonoBehaviourSingleton<SupersonicManager>
	{
		#region Events
		/// <summary>
		/// Raised when a rewarded video becomes available or unavailable; never here.
		/// </summary>
		public event Action<bool> OnRewardedVideoAvailabilityChanged;
		#endregion


		#region Properties
		/// <summary>
		/// Gets whether an interstitial is loaded; never here.
		/// </summary>
		public bool InterstitialAvailable
		{
			get { return false; }
		}

		/// <summary>
		/// Gets whether an interstitial is being loaded; a load request fails at once here.
		/// </summary>
		public bool IsPreloadingInterstitial
		{
			get { return false; }
		}

		/// <summary>
		/// Gets whether a rewarded video is loaded; never here.
		/// </summary>
		public bool RewardedVideoAvailable
		{
			get { return false; }
		}

		/// <summary>
		/// Gets or sets whether <see cref="ShowRewardedVideo"/> reports a fully watched video.
		/// Test hook; false unless a test sets it.
		/// </summary>
		public bool SimulateRewardedVideoWatched { get; set; }
		#endregion


		#region Methods
		/// <summary>
		/// Requests an interstitial; no ad network answers, so none is loaded.
		/// </summary>
		public void PreloadInterstitial()
		{
			Debug.Log("SupersonicManager: no interstitial available.");
		}

		/// <summary>
		/// Waits until an interstitial is loaded, at most <paramref name="maxWait"/> seconds, and
		/// shows it. Here the wait always runs out and the callback receives false, once.
		/// </summary>
		/// <returns>The routine.</returns>
		/// <param name="placement">The ad placement.</param>
		/// <param name="callback">Receives whether an ad was shown.</param>
		/// <param name="maxWait">The longest wait in seconds.</param>
		public IEnumerator PreloadAndShowInterstitial(string placement, Action<bool> callback, float maxWait)
		{
			if(!this.InterstitialAvailable && !this.IsPreloadingInterstitial)
			{
				this.PreloadInterstitial();
			}

			float waited = 0f;

			while(!this.InterstitialAvailable && waited < maxWait)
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

		/// <summary>
		/// Shows a rewarded video; the callback receives whether it was fully watched, once. Here
		/// no video exists, so it receives false unless a test set
		/// <see cref="SimulateRewardedVideoWatched"/>.
		/// </summary>
		/// <param name="placement">The ad placement.</param>
		/// <param name="callback">Receives whether the video was fully watched.</param>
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

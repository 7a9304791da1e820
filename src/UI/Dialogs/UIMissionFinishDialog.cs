/*
 * Shows the end-of-mission debriefing and pays out the mission reward. Show starts ScoreRoutine,
 * which counts the reward label up from zero and pops in one satisfaction icon per satisfaction
 * point. When the routine finishes it clears rewardCoroutine, and until then PerformDefaultAction
 * does nothing. After that, the default action, or the bonus button once a rewarded video ends,
 * flies coins to the HUD counter. The dialog closes through the base action only when that
 * animation completes. Each tween started here is tracked in tweenInstances, so OnDisable can stop
 * them together with the coroutine.
 */
using PetHotel.GameLogic.Missions;
using UnityEngine;
using UnityEngine.UI;
using PetHotel.Extensions;
using elbeRo.UI.UGUI;
using PetHotel.GameLogic.Player;
using PetHotel.Platform.Ads;
using PetHotel.UI.Menus;
using PetHotel.UI.Menus.HUD;
using System.Collections.Generic;
using System.Collections;
using System;
using PetHotel.UI.Menus.MinigameEnclosure;

namespace PetHotel.UI.Dialogs
{
	[AddComponentMenu("PetHotel/UI/Dialogs/UI: MissionFinish Dialog")]
	public sealed class UIMissionFinishDialog : AbstractDialog<UIMissionFinishDialog>
	{
		[SerializeField] [VerifyNotNull] private GameObject bonusButton;
		[SerializeField] [Header("Dynamic Data")] [VerifyNotNull] private Image animalPortrait;
		[SerializeField] [VerifyNotNull] private Text debriefingTextLabel;
		[SerializeField] [VerifyNotNull] private Image ownerPortrait;
		[SerializeField] [VerifyNotNull] private Text rewardCreditsText;
		[SerializeField] [VerifyNotNull] private Image coinImage;
		[SerializeField] [VerifyNotNull] [Header("Sound")] private AudioObject rewardSound;
		[SerializeField] [VerifyNotNull] private AudioObject singleRewardSound;
		[SerializeField] [VerifyNotNull] private AudioObject missionFinishedSound;
		[SerializeField] [VerifyNotNull] private AudioObject popinSound;
		[SerializeField] [VerifyNotNull] private GameObject[] satisfactionIcons;
		[SerializeField] [VerifyNotNull] private GameObject effect;
		[SerializeField] [VerifyNotNull] private AudioObject coinSound;

		/// <summary>
		/// Set by Show. The data update, the bonus handler and the default action all read it
		/// without a null check.
		/// </summary>
		private MissionRecord currentMission;
		/// <summary>
		/// Non-null while ScoreRoutine runs; the routine nulls it at its end, and OnDisable kills
		/// and nulls it. PerformDefaultAction treats it as a busy flag.
		/// </summary>
		private Coroutine rewardCoroutine;
		/// <summary>
		/// Each tween started by PopInGameObject is added here and removed in its own onComplete.
		/// The endless wobble tween never completes, so it stays here until OnDisable destroys it.
		/// </summary>
		private List<AbstractGoTween> tweenInstances = new List<AbstractGoTween>();

		protected override void OnAwake()
		{
			base.OnAwake();

			UGUIEventListener.Get(bonusButton).onPointerClick += HandleBonusButtonClickEvent;
		}

		protected override void OnEnable()
		{
			base.OnEnable();

			if (SupersonicManager.Instance)
			{
				SupersonicManager.Instance.OnRewardedVideoAvailabilityChanged += HandleRewardedVideoAvailableChangedEvent;
			}

			// Icons are hidden on each enable so ScoreRoutine can pop in just as many as the new
			// mission earned.
			foreach (var icon in satisfactionIcons)
			{
				icon.SetActive(false);
			}
		}

		private void OnDisable()
		{
			if (SupersonicManager.Instance)
			{
				SupersonicManager.Instance.OnRewardedVideoAvailabilityChanged -= HandleRewardedVideoAvailableChangedEvent;
			}

			if (rewardCoroutine != null)
			{
				rewardCoroutine.KillCoroutine();
				rewardCoroutine = null;
			}

			for (int i = 0; i < tweenInstances.Count; i++)
			{
				tweenInstances[i].destroy();
			}
			tweenInstances.Clear();
		}

		public void Show(MissionRecord missionRecord, Action onHide)
		{
			AudioManager.Play(missionFinishedSound);

			this.currentMission = missionRecord;

			// Starts at zero because ScoreRoutine counts the label up to the full reward.
			this.rewardCreditsText.text = 0.ToCredits();
			this.rewardCoroutine = Coroutine.Create(this.ScoreRoutine(missionRecord));

			ShowInternal(onHide: onHide);
		}

		protected override void UpdateDataInternal()
		{
			// Visible only while the ad manager exists and has a rewarded video ready; the
			// availability event keeps it in sync afterwards.
			this.bonusButton.SetActive(SupersonicManager.Instance && SupersonicManager.Instance.RewardedVideoAvailable);
			debriefingTextLabel.text = this.currentMission.GetLocalizedDebriefing();

			// Only the first animal's portrait is shown, so the mission needs at least one animal.
			animalPortrait.ApplySprite(currentMission.Animals[0].Record.Settings.PortraitImage);
			ownerPortrait.ApplySprite(currentMission.Owner.Settings.Portrait);
		}

		protected override void PerformDefaultAction()
		{
			// Ignored while ScoreRoutine is still running, so the reward can only be collected
			// once the count-up has finished.
			if (this.rewardCoroutine != null)
			{
				return;
			}
			// Turned off before the coin animation starts; the dialog itself closes later, in
			// onCompleted.
			this.SetInteractable(false);

			var imagePosition = coinImage.transform.position;
			var coinCounterPosition = UIHUDMenu.Instance.CoinsDisplay.position;
			// GetReward is read here, after any bonus multiplier was set. Each update highlights
			// both coin displays, and the base default action runs only when the collect animation
			// completes.
			Coroutine.Create(UICanvas.ShowItemsCollectMessage(this.coinImage.sprite,
															  this.currentMission.GetReward(),
															  sound: singleRewardSound,
															  endSound: null, from: imagePosition,
															  to: coinCounterPosition,
															  interval: 0.1f,
															  onUpdate: () =>
			{
				UIHUDMenu.Instance.HighlightCoinDisplay();
				UIMinigameEnclosure.Instance.HighlightCoinDisplay();
			},
															  onCompleted: () =>
			{
				base.PerformDefaultAction();
			}), true);
			AudioManager.Play(rewardSound);

			// Reports whether the bonus was taken (multiplier above 1) together with the average
			// satisfaction.
			Platform.Tracking.LogMissionFinished(currentMission.BonusMultiplier > 1, currentMission.AverageSatisfaction);
		}

		private void HandleBonusButtonClickEvent(GameObject button)
		{
			SupersonicManager.Instance.ShowRewardedVideo("DefaultRewardedVideo", (videoShown) =>
			{
				// A shown video sets the multiplier to 2, and a video that was not shown sets it
				// back to 1.
				this.currentMission.BonusMultiplier = videoShown ? 2 : 1;

				LocalPlayer.Instance.WatchedRewardedVideo = videoShown;

				this.rewardCreditsText.text = this.currentMission.GetReward().ToCredits();

				// If ScoreRoutine is still running, this call returns without effect, and the
				// reward is collected later through the default action.
				PerformDefaultAction();
			});
		}

		private void HandleRewardedVideoAvailableChangedEvent(bool available)
		{
			bonusButton.SetActive(SupersonicManager.Instance.RewardedVideoAvailable);
		}

		private IEnumerator ScoreRoutine(MissionRecord mission)
		{
			yield return new WaitForSeconds(0.5f);

			var satisfaction = mission.AverageSatisfaction;
			Action<int> callback = (c) =>
			{
				rewardCreditsText.text = c.ToCredits();
				AudioManager.Play(coinSound);
			};
			// Counts the label from 0 to the reward over half a second per satisfaction point,
			// playing the coin sound on each update. For example, satisfaction 3 gives a 1.5 s
			// count-up while three icons pop in 0.5 s apart.
			CounterTools.StartCountUpTime(0, mission.GetReward(), satisfaction * 0.5f, 0, callback);
			for (int i = 1; i <= satisfaction; i++)
			{
				// Point i uses icon i-1, so satisfactionIcons must hold at least as many entries
				// as the highest satisfaction value.
				var go = satisfactionIcons[i - 1];
				var s = popinSound;
				// Only the fourth icon keeps wobbling after it lands.
				PopInGameObject(go, animated: (i == 4), sound: s);
				yield return new WaitForSeconds(0.5f);
			}

			// Clearing the handle unlocks PerformDefaultAction.
			rewardCoroutine = null;
		}

		private void PopInGameObject(GameObject go,
									 bool animated = true,
									 GameObject effectPrefab = null,
									 AudioObject sound = null,
									 Action onComplete = null)
		{
			// Stops tweens left on this icon so that a repeated pop-in starts from its current
			// transform without competing tweens.
			Go.killAllTweensWithTarget(go.transform);
			go.SetActive(true);

			CanvasGroup cg = go.GetComponent<CanvasGroup>();
			if (cg)
			{
				cg.alpha = 0.0f;
				tweenInstances.Add(Go.to(cg,
										 0.5f,
										 new GoTweenConfig().floatProp("alpha",
																	   1.0f,
																	   isFrom: false).onComplete((goTween) => tweenInstances.Remove(goTween))));
			}

			// Scales the icon from five times its size down into place over 0.5 s, independent of
			// time scale. The sound, the optional effect, the shake and the wobble all start from
			// this tween's completion.
			tweenInstances.Add(Go.from(go.transform,
									   0.5f,
									   new GoTweenConfig()
									   .scale(go.transform.localScale * 5.0f)
									   .setEaseType(GoEaseType.QuadIn)
									   .setUpdateType(GoUpdateType.TimeScaleIndependentUpdate)
									   .onComplete((goTween) =>
			{
				tweenInstances.Remove(goTween);

				AudioManager.Play(sound);

				if (effectPrefab)
				{
					var effectInstance = GameObjectPool.Instantiate(effectPrefab, transform);
					effectInstance.transform.position = go.transform.position;
					effectInstance.transform.rotation = go.transform.rotation;
				}

				// A 0.1 s shake of 15 degrees around z follows the landing. Only after it ends
				// does the optional endless ping-pong rotation start, with a random delay of up to
				// 1 s.
				tweenInstances.Add(Go.to(go.transform,
										 .1f,
										 new GoTweenConfig().shake(Vector3.forward * 15, GoShakeType.Eulers).setUpdateType(GoUpdateType.TimeScaleIndependentUpdate).onComplete((shakeTween) =>
				{
					tweenInstances.Remove(shakeTween);
					if (animated)
					{
						tweenInstances.Add(Go.to(go.transform,
												 1,
												 new GoTweenConfig().localRotation(Vector3.forward * 15,
																				   isFrom: false).setDelay(UnityEngine.Random.Range(0.0f, 1.0f)).setIterations(-1, GoLoopType.PingPong).setUpdateType(GoUpdateType.TimeScaleIndependentUpdate).setEaseType(GoEaseType.QuadInOut)));

					}
				})));

				// Fires right after the shake is started, not after the shake ends.
				if (onComplete != null)
				{
					onComplete();
				}
			})));
		}
	}
}

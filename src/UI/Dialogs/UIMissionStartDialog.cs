/*
 * Shows a mission briefing and reports whether the player took the mission. Show stores the
 * mission and a callback, and the data update fills in the briefing, both portraits and whether
 * the skip button is visible. Either button hides the dialog and then calls the callback with true
 * for accept or false for skip. The default action and Escape both simulate a click on skip when
 * the mission can be skipped, and otherwise on accept.
 */
using PetHotel.GameLogic.Missions;
using UnityEngine;
using UnityEngine.UI;
using elbeRo.UI.UGUI;
using System;

namespace PetHotel.UI.Dialogs
{
	[AddComponentMenu("PetHotel/UI/Dialogs/UI: MissionStart Dialog")]
	public sealed class UIMissionStartDialog : AbstractDialog<UIMissionStartDialog>
	{
		[SerializeField] [VerifyNotNull] [Header("Dynamic Data")] private Image animalPortrait;
		[SerializeField] [VerifyNotNull] private Text briefingTextLabel;
		[SerializeField] [VerifyNotNull] private Image ownerPortrait;
		[SerializeField] [VerifyNotNull] [Header("Buttons")] private GameObject acceptButton;
		[SerializeField] [VerifyNotNull] private GameObject skipButton;
		[SerializeField] [VerifyNotNull] [Header("Sound")] private AudioObject missionAcceptedSound;

		private MissionRecord currentMission;
		private Action<bool> onAccepted;

		protected override void OnAwake()
		{
			base.OnAwake();

			// Assignment, not +=, replaces any handler already set on these listeners.
			UGUIEventListener.Get(acceptButton).onPointerClick = HandleAcceptButtonClickEvent;
			UGUIEventListener.Get(skipButton).onPointerClick = HandleSkipButtonClickEvent;
		}

		public void Show(MissionRecord missionRecord, Action<bool> onAccepted)
		{
			this.currentMission = missionRecord;
			this.onAccepted = onAccepted;

			ShowInternal();
		}

		protected override void UpdateDataInternal()
		{
			this.briefingTextLabel.text = currentMission.GetLocalizedBriefing();

			animalPortrait.ApplySprite(currentMission.Animals[0].Record.Settings.PortraitImage);
			ownerPortrait.ApplySprite(currentMission.Owner.Settings.Portrait);

			if (skipButton)
			{
				skipButton.SetActive(currentMission.Settings.CanBeSkipped);
			}
		}

		protected override void PerformDefaultAction()
		{
			// Skipped while the dialog is hiding, so no further accept or skip is issued.
			if (!IsHiding)
			{
				if (currentMission.Settings.CanBeSkipped)
				{
					UGUIEventListener.Get(skipButton).OnPointerClick(null);
				}
				else
				{
					UGUIEventListener.Get(acceptButton).OnPointerClick(null);
				}
			}
		}

		private void AcceptOrDenyMission(bool accept)
		{
			// The accept sound and the callback run only once the hide has finished.
			Hide(() =>
			{
				if (accept)
				{
					AudioManager.Play(missionAcceptedSound);
				}

				if (onAccepted != null)
				{
					onAccepted(accept);
				}
			});
		}

		private void HandleAcceptButtonClickEvent(GameObject go)
		{
			this.AcceptOrDenyMission(true);
		}

		private void HandleSkipButtonClickEvent(GameObject go)
		{
			this.AcceptOrDenyMission(false);
		}

		protected override void HandleEscapeEvent()
		{
			// Unlike the default action, Escape has no hiding check.
			if (currentMission.Settings.CanBeSkipped)
			{
				UGUIEventListener.Get(skipButton).OnPointerClick(null);
			}
			else
			{
				UGUIEventListener.Get(acceptButton).OnPointerClick(null);
			}
		}
	}
}

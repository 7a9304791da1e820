using elbeRo.UI.UGUI;
using PetHotel.Events.Quests;
using PetHotel.Extensions;
using PetHotel.GameLogic.Player;
using PetHotel.GameLogic.Quests.Records;
using UnityEngine;
using UnityEngine.UI;

namespace PetHotel.UI.Dialogs
{
	/// <summary>
	/// One row of the quests dialog: title, description, progress and reward of a quest, a mark for
	/// a quest the player has not seen yet, and a claim button once the quest has succeeded.
	/// </summary>
	[AddComponentMenu("PetHotel/UI/Dialogs/UI: Quests Dialog Item")]
	public sealed class UIQuestsDialogItem : CachedMonoBehaviour
	{
		#region Serialized Fields & Properties
		[Header("Text")]
		[SerializeField, VerifyNotNull]
		private Text titleText;

		[SerializeField, VerifyNotNull]
		private Text descriptionText;

		[SerializeField, VerifyNotNull]
		private Text progressText;

		[SerializeField, VerifyNotNull]
		private Text rewardText;

		[Header("State")]
		[SerializeField, VerifyNotNull]
		private GameObject newIndicator;

		[SerializeField, VerifyNotNull]
		private GameObject claimButton;
		#endregion

		#region Fields
		/// <summary>The quest shown, or null for an empty slot.</summary>
		private QuestRecord quest;
		#endregion

		#region Methods
		/// <summary>Overrides <see cref="CachedMonoBehaviour.Awake"/></summary>
		protected override void Awake()
		{
			base.Awake();

			// Subscribed once; the handler reads the quest shown at click time.
			UGUIEventListener.Get(this.claimButton).onPointerClick += this.HandleClaimButtonClickEvent;
		}

		/// <summary>
		/// Shows the quest; an empty slot (null) hides the row. The new mark stays while the dialog
		/// is open; <see cref="OnDisable"/> marks the quest as seen.
		/// </summary>
		public void UpdateData(QuestRecord quest)
		{
			this.quest = quest;

			this.cachedGameObject.SetActive(quest);
			if (!quest)
			{
				return;
			}

			this.titleText.text = Localizer.Get(quest.Settings.Title);
			this.descriptionText.text = Localizer.Get(quest.Settings.Description);
			this.progressText.text = quest.Progress + "/" + quest.Target;
			this.rewardText.text = quest.Settings.RewardCredits.ToCredits();

			this.newIndicator.SetActive(quest.IsNew);
			this.claimButton.SetActive(quest.IsSucceeded);
		}

		/// <summary>
		/// When the dialog closes, a new quest shown here counts as seen; QuestChangedEvent lets the
		/// menus update their new-quest mark.
		/// </summary>
		private void OnDisable()
		{
			if (this.quest && this.quest.IsNew)
			{
				var seen = this.quest;
				seen.IsNew = false;
				EventSystem.Instance.SendEvent<QuestChangedEvent>((e) => { e.Quest = seen; });
			}
		}

		/// <summary>FinishQuest grants the reward and frees the slot; the dialog redraws on QuestFinished.</summary>
		private void HandleClaimButtonClickEvent(GameObject button)
		{
			if (this.quest && this.quest.IsSucceeded)
			{
				LocalPlayer.Instance.FinishQuest(this.quest);
			}
		}
		#endregion
	}
}

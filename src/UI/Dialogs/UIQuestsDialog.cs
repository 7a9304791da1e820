/*
 * Lists the local player's quests, filling dialog item i with quest i. While the dialog is
 * enabled, it listens for quest start, success, finish and change events and redraws every item on
 * each one. OnDisable removes the same four listeners, so a disabled dialog no longer refreshes.
 */
using PetHotel.GameLogic.Player;
using PetHotel.GameLogic.Quests.Records;

namespace PetHotel.UI.Dialogs
{
	using UnityEngine;
	using Events.Quests;

	[AddComponentMenu("PetHotel/UI/Dialogs/UI: Quests Dialog")]
	public sealed class UIQuestsDialog : AbstractDialog<UIQuestsDialog>
	{
		[SerializeField] [VerifyContiguous] private UIQuestsDialogItem[] items;

		protected override void OnEnable()
		{
			base.OnEnable();

			EventSystem.Instance.AddListener<QuestStarted>(HandleQuestStartedEvent);
			EventSystem.Instance.AddListener<QuestSucceeded>(HandleQuestSucceededEvent);
			EventSystem.Instance.AddListener<QuestFinished>(HandleQuestFinishedEvent);
			EventSystem.Instance.AddListener<QuestChangedEvent>(HandleQuestChangedEvent);
		}

		private void OnDisable()
		{
			EventSystem.Instance.RemoveListener<QuestStarted>(HandleQuestStartedEvent);
			EventSystem.Instance.RemoveListener<QuestSucceeded>(HandleQuestSucceededEvent);
			EventSystem.Instance.RemoveListener<QuestFinished>(HandleQuestFinishedEvent);
			EventSystem.Instance.RemoveListener<QuestChangedEvent>(HandleQuestChangedEvent);
		}

		public void Show()
		{
			ShowInternal();
		}

		protected override void UpdateDataInternal()
		{
			// The number of items, not the number of quests, sets how many quests are queried.
			for (int i = 0; i < items.Length; i++)
			{
				var quest = LocalPlayer.Instance.Record.Quests.GetQuest(i);
				items[i].UpdateData(quest);
			}
		}

		private void HandleQuestStartedEvent(QuestStarted @event)
		{
			UpdateData();
		}

		private void HandleQuestSucceededEvent(QuestSucceeded @event)
		{
			UpdateData();
		}

		private void HandleQuestFinishedEvent(QuestFinished @event)
		{
			UpdateData();
		}

		private void HandleQuestChangedEvent(QuestChangedEvent @event)
		{
			UpdateData();
		}
	}
}

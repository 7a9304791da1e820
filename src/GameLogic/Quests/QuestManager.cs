using System.Collections.Generic;
using elbeRo.Database;
using PetHotel.Events.Quests;
using PetHotel.GameLogic.Player;
using PetHotel.GameLogic.Quests.Records;

namespace PetHotel.GameLogic.Quests
{
	/// <summary>
	/// Keeps the quest slots of the current player filled from the quest database and counts
	/// reported progress toward the active quests.
	/// </summary>
	public static class QuestManager
	{
		#region Variables
		/// <summary>The current player, or null when not initialized.</summary>
		private static IPlayer currentPlayer;

		/// <summary>The controllers of the active quests.</summary>
		private static List<QuestController> controllers = new List<QuestController>();
		#endregion


		#region Methods
		/// <summary>Registers the player's saved quests and fills the free quest slots.</summary>
		/// <param name="player">The player.</param>
		public static void Initialize(IPlayer player)
		{
			QuestManager.currentPlayer = player;

			QuestRecordCollection quests = player.Record.Quests;

			for(int i = 0; i < quests.Count; i++)
			{
				QuestManager.AddQuest(quests.GetQuest(i));
			}

			QuestManager.FillQuestSlots();
		}

		/// <summary>Unregisters all quests and forgets the player.</summary>
		public static void Shutdown()
		{
			for(int i = QuestManager.controllers.Count - 1; i >= 0; i--)
			{
				QuestManager.controllers[i].Dispose();
			}

			QuestManager.controllers.Clear();
			QuestManager.currentPlayer = null;
		}

		/// <summary>
		/// Counts progress toward every running quest of the current player. A quest whose goals
		/// are all reached is reported to the player as succeeded; then a quest whose goals moved
		/// is announced with <see cref="QuestChangedEvent"/>.
		/// </summary>
		/// <param name="progress">The progress.</param>
		public static void ReportQuestProgress(QuestProgress progress)
		{
			if(QuestManager.currentPlayer == null)
			{
				return;
			}

			IPlayer player;

			if(progress.TryGetParameter("player", out player) && player != QuestManager.currentPlayer)
			{
				return;
			}

			QuestController[] snapshot = QuestManager.controllers.ToArray();

			for(int i = 0; i < snapshot.Length; i++)
			{
				QuestController controller = snapshot[i];
				QuestRecord record = controller.Record;

				if(record.IsSucceeded || !controller.TryProgress(progress))
				{
					continue;
				}

				if(controller.IsComplete && QuestManager.currentPlayer != null)
				{
					QuestManager.currentPlayer.OnQuestSucceeded(record);
				}

				// Sent after the success, so the menus' marks see the quest as succeeded.
				EventSystem.Instance.SendEvent<QuestChangedEvent>((e) => { e.Quest = record; });
			}
		}

		/// <summary>Registers an accepted quest.</summary>
		/// <param name="questRecord">The quest.</param>
		public static void AddQuest(QuestRecord questRecord)
		{
			if(questRecord == null || questRecord.Controller != null)
			{
				return;
			}

			QuestManager.controllers.Add(new QuestController(questRecord));
		}

		/// <summary>
		/// Unregisters a finished quest, fills the slot it freed and announces the change with
		/// <see cref="QuestChangedEvent"/>.
		/// </summary>
		/// <param name="controller">The quest's controller.</param>
		public static void RemoveQuest(QuestController controller)
		{
			if(controller == null)
			{
				return;
			}

			QuestManager.controllers.Remove(controller);
			controller.Dispose();

			QuestManager.FillQuestSlots();

			// The menus' marks follow the quests that are left.
			EventSystem.Instance.SendEvent<QuestChangedEvent>((e) => { e.Quest = controller.Record; });
		}

		/// <summary>
		/// Offers the player the next quests of the database, skipping active and finished ones,
		/// until every quest slot is taken or no quest is left.
		/// </summary>
		private static void FillQuestSlots()
		{
			IPlayer player = QuestManager.currentPlayer;

			if(player == null)
			{
				return;
			}

			AbstractDatabase<QuestSettings> database;

			if(!Data.TryGetDatabase(out database))
			{
				return;
			}

			int slots = ((QuestDatabase)database).ActiveQuests;
			int count = database.GetAssetCount();

			for(int i = 0; i < count && player.Record.Quests.Count < slots; i++)
			{
				QuestSettings settings = database.GetAssetAt(i);

				if(!settings || player.Record.HasFinishedQuest(settings) ||
				   player.Record.Quests.FindFirst((q) => { return q.Settings == settings; }) != null)
				{
					continue;
				}

				player.AcceptQuest(new QuestRecord(settings));
			}
		}
		#endregion
	}
}

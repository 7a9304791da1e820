/*
 * Drives quests, achievements, options, cross-promotion and the review request through a `Game`,
 * and checks HUD markers, quest records, credits, saved preferences and the logged output. `Play`
 * enters the world with two guests, and `Mark` reads whether a HUD indicator object is active.
 * `Report` feeds `PlayerGoal` progress straight into `QuestManager`, bypassing the gameplay that
 * would normally report it. Several tests reopen the save folder in a new `Game` to check what
 * persists: quest progress, and a review answer that is written only when the game quits.
 */
namespace PetHotel.Tests
{
	using System.Text.RegularExpressions;
	using elbeRo;
	using elbeRo.UI.Menu;
	using PetHotel.GameLogic.Items;
	using PetHotel.GameLogic.Player;
	using PetHotel.GameLogic.Quests;
	using PetHotel.GameLogic.Quests.Goals;
	using PetHotel.GameLogic.World;
	using PetHotel.GameLogic.World.Buildings;
	using PetHotel.Host;
	using PetHotel.Platform.PushNotifications;
	using PetHotel.UI.Dialogs;
	using PetHotel.UI.Menus.HUD;
	using UnityEngine;
	using Xunit;

	/// <summary>
	/// Issue 9: quests, achievements, options, more games, the review request and the message boxes, run
	/// through the host's commands.
	/// </summary>
	public sealed class Issue9QuestsMenusTests
	{
		/// <summary>
		/// The review dialog lists "No, thanks", "Later" and "Rate now" as buttons #1 to #3, so
		/// this is "Rate now".
		/// </summary>
		private const string Yes = "buttonPrefab(Clone)#3";

		private const string Later = "buttonPrefab(Clone)#2";

		[Fact]
		public void QuestsProgressSucceedAndAreClaimedFromTheHud()
		{
			Game game = Play();
			// A quest that has not been seen yet marks the HUD, and opening the quest dialog
			// clears the mark.
			Assert.True(Mark("newQuestIndicator"));
			Assert.Contains("AchievementsManager: Collect +1", game.Run("click " + ScenePath.Of(Object.FindObjectsOfType<Collectible>()[0].transform)));
			string shown = game.Run("click HUD/questButton", "wait 1", "show");
			Assert.Contains("quest1/titleText = \"A new day\"", shown);
			// The single collectible counts toward the second quest, whose goal is 2.
			Assert.Contains("quest2/progressText = \"1/2\"", shown);
			Assert.DoesNotContain("claimButton", shown);
			game.Run("click QuestsDialog/closeButton", "wait 1");
			Assert.False(Mark("newQuestIndicator"));

			// The guests cared for, the night passes: "A new day" succeeds.
			foreach (Enclosure enclosure in Object.FindObjectsOfType<Enclosure>())
			{
				EnclosureRecord pen = enclosure.Controller.Record;
				LocalPlayer.Instance.AddItem(new ItemRecord(pen.Settings.FoodItem));
				LocalPlayer.Instance.GiveFood(pen);
				LocalPlayer.Instance.GiveWater(pen);
			}

			game.Run("click HUD/cycleDayButton", "wait 6");
			Assert.Equal(2, LocalPlayer.Instance.Record.Days);
			Assert.True(Mark("questSucceededIndicator"));
			Assert.Contains("quest1/progressText = \"1/1\"", game.Run("click HUD/questButton", "wait 1", "show"));
			shown = game.Run("click quest1/claimButton", "wait 3", "show");
			// Claiming the quest pays its reward of 20 credits and replaces it in the list, which
			// makes a quest new again.
			Assert.Equal(20, LocalPlayer.Instance.Record.Credits);
			Assert.Contains("quest1/titleText = \"Collector\"", shown);
			Assert.Contains("quest2/titleText = \"Good host\"", shown);
			Assert.False(Mark("questSucceededIndicator"));
			Assert.True(Mark("newQuestIndicator"));
			// The quest button in the enclosure menu opens the same quest dialog.
			game.Run("click QuestsDialog/closeButton", "wait 1", "click Dogs/Enclosure1", "wait 1", "click MinigameEnclosure/questButton", "wait 1");
			Assert.True(UIQuestsDialog.Instance.gameObject.activeSelf);

			// The finished quest is not offered again after a restart; progress is kept.
			game = new Game(game.SaveFolder);
			game.Run("click playButton", "wait 2");
			Assert.Equal("Quest.Collect", LocalPlayer.Instance.Record.Quests.GetQuest(0).Settings.Id);
			Assert.Equal(1, LocalPlayer.Instance.Record.Quests.GetQuest(0).Progress);
			// After the restart only the two remaining quests are loaded, and Collect keeps its
			// progress of 1.
			Assert.Equal(2, LocalPlayer.Instance.Record.Quests.Count);
		}

		[Fact]
		public void ProgressCountsOnlyItsTriggerUpToTheGoalAndClaimNeedsSuccess()
		{
			Play();
			var nextDay = LocalPlayer.Instance.Record.Quests.GetQuest(0);
			// A quest that has not succeeded yet cannot be claimed.
			Assert.False(LocalPlayer.Instance.FinishQuest(nextDay));
			Report(PlayerGoal.TriggerType.AddCredits, 5);
			// Another trigger type, or a zero amount, adds nothing.
			Report(PlayerGoal.TriggerType.DayCycle, 0);
			Assert.Equal(0, nextDay.Progress);
			Assert.False(nextDay.IsSucceeded);

			Report(PlayerGoal.TriggerType.DayCycle, 3);
			// Amounts of 3 and then 1 cap progress at the goal of 1.
			Report(PlayerGoal.TriggerType.DayCycle, 1);
			Assert.Equal(1, nextDay.Progress);
			Assert.True(nextDay.IsSucceeded);
			// The other quest is still unseen, so the new-quest marker stays on.
			Assert.True(Mark("newQuestIndicator"));

			// Both unseen quests succeed: nothing is new any more, both wait for their claim.
			QuestManager.ReportQuestProgress(QuestProgress.Create<CollectibleGoal>(2).AddParameter("player", LocalPlayer.Instance));
			Assert.False(Mark("newQuestIndicator"));
			Assert.True(Mark("questSucceededIndicator"));
			Assert.True(LocalPlayer.Instance.FinishQuest(nextDay));
			// A second claim is refused, so the 20 credits are paid once.
			Assert.False(LocalPlayer.Instance.FinishQuest(nextDay));
			Assert.Equal(20, LocalPlayer.Instance.Record.Credits);
		}

		[Fact]
		public void AchievementsSignInIsRefused()
		{
			Game game = new Game();
			string output = game.Run("click achievementsButton", "wait 1");
			Assert.Contains("sign-in refused", output);
			// A refused sign-in opens no dialog and gives no "not signed in" message.
			Assert.DoesNotContain("not signed in", output);
			Assert.False(MenuManager.Instance.IsAnyDialogActive);
		}

		[Fact]
		public void OptionsOpenFromMainMenuAndHudAndClose()
		{
			Game game = new Game();
			game.Run("click optionsButton", "wait 1");
			Assert.True(UIOptionsDialog.Instance.gameObject.activeSelf);
			game.Run("key escape", "wait 1");
			Assert.False(UIOptionsDialog.Instance.gameObject.activeSelf);

			game = Play();
			game.Run("click HUD/optionsButton", "wait 1");
			Assert.True(UIOptionsDialog.Instance.gameObject.activeSelf);
			game.Run("click OptionsDialog/closeButton", "wait 1");
			Assert.False(UIOptionsDialog.Instance.gameObject.activeSelf);
		}

		[Fact]
		public void MoreGamesIsSetUpClosedAndOpensOnTheButton()
		{
			Game game = new Game();
			// The log must show setup followed by the CLOSED state on the next line.
			Assert.Matches("CrossPromo: Init[^\n]*\n[^\n]*SetState CLOSED", game.Output);
			Assert.Contains("CrossPromo: SetState TALTAVEL", game.Run("click moreGameButton"));
		}

		[Fact]
		public void ReviewRequestLaterAsksAgainAndYesOpensTheStoreOnceForGood()
		{
			Game game = new Game();
			LocalPlayer.ReviewRequest();
			string shown = game.Run("wait 1", "show");
			Assert.Matches("No, thanks\"[^$]*Later\"[^$]*Rate now\"", shown);
			game.Run("click " + Later, "wait 1");
			Assert.False(MenuManager.Instance.IsAnyDialogActive);
			// "Later" closes the dialog without setting the review as done.
			Assert.False(PlayerPrefsManager.GetBool("Review.Done"));

			// Asked again, twice while it is open: each button still runs once a click.
			LocalPlayer.ReviewRequest();
			LocalPlayer.ReviewRequest();
			// The second request while the dialog is open must not stack another dialog, so two
			// clicks open the store once.
			string output = game.Run("wait 1", "click " + Yes, "click " + Yes, "wait 1");
			Assert.Single(Regex.Matches(output, "OpenURL: market://details\\?id="));
			Assert.False(MenuManager.Instance.IsAnyDialogActive);

			game = new Game(game.SaveFolder);
			// Once "Rate now" was chosen, neither kind of request shows a dialog in a game
			// reloaded from the same save.
			LocalPlayer.ReviewRequest();
			PushNotificationManager.ReviewRequest();
			Assert.False(MenuManager.Instance.IsAnyDialogActive);
		}

		[Fact]
		public void PushReviewRequestNoStopsFurtherRequests()
		{
			Game game = new Game();
			PushNotificationManager.ReviewRequest();
			Assert.Contains("label = \"No, thanks\"", game.Run("wait 1", "show"));
			string output = game.Run("click buttonPrefab(Clone)#1", "wait 1");
			Assert.DoesNotContain("OpenURL", output);
			Assert.True(PlayerPrefsManager.GetBool("Review.Done"));
			PushNotificationManager.ReviewRequest();
			Assert.False(MenuManager.Instance.IsAnyDialogActive);

			// "No, thanks" sets the value without saving it; it is written when the game quits.
			game.Quit();
			new Game(game.SaveFolder);
			PushNotificationManager.ReviewRequest();
			Assert.False(MenuManager.Instance.IsAnyDialogActive);
		}

		private static Game Play()
		{
			Game game = new Game();
			// Same entry as the other files' helpers, with two accepted guests and 2 s waits.
			game.Run("click playButton", "wait 2", "click acceptButton", "wait 2", "click acceptButton", "wait 2");
			return game;
		}

		private static bool Mark(string field)
		{
			return SceneObjects.Get<GameObject>(UIHUDMenu.Instance, field).activeSelf;
		}

		private static void Report(PlayerGoal.TriggerType trigger, int amount)
		{
			// Both parameters are attached, because the goal counts only the trigger named in the
			// report.
			QuestManager.ReportQuestProgress(QuestProgress.Create<PlayerGoal>(amount).AddParameter("player", LocalPlayer.Instance).AddParameter("trigger", trigger));
		}
	}
}

/*
 * Drives a fresh Game through the host's typed commands (click, key, wait) and then checks the
 * scene through the game's singletons and the text of objects found by scene path. Each test
 * builds its own Game, whose constructor resets the engine, so singletons such as
 * LocalPlayer.Instance belong to the latest game. Find and TextOf turn a slash path into an object
 * or its label, and they fail the test at the lookup itself.
 */
namespace PetHotel.Tests
{
	using System.IO;
	using PetHotel.Extensions;
	using PetHotel.GameLogic.Player;
	using PetHotel.GameLogic.World.Buildings;
	using PetHotel.Host;
	using PetHotel.UI.Menus.HUD;
	using PetHotel.UI.Menus.MainMenu;
	using UnityEngine;
	using UnityEngine.UI;
	using Xunit;

	/// <summary>Issue 5: starting a game, the way back, the back key, saving, the HUD, quality and drag threshold.</summary>
	public class Issue5StartTests
	{
		/// <summary>
		/// TryFind's own diagnostics go to TextWriter.Null, so only the assertion message naming
		/// the path reaches the test output.
		/// </summary>
		private static GameObject Find(string path)
		{
			Assert.True(ScenePath.TryFind(path, TextWriter.Null, out GameObject found), "no single active " + path);
			return found;
		}

		private static string TextOf(string path)
		{
			return Find(path).GetComponent<Text>().text;
		}

		[Fact]
		public void PlayShowsTheHudWithThePlayerAndBuildsTheWorld()
		{
			var game = new Game();
			game.Run("click playButton", "wait 1");

			Assert.False(UIMainMenu.Instance.gameObject.activeSelf);
			Assert.True(UIHUDMenu.Instance.gameObject.activeSelf);
			Assert.NotNull(LocalPlayer.Instance.Record);
			Assert.Equal("1", TextOf("HUD/daysText"));
			Assert.Equal(LocalPlayer.Instance.Record.Credits.ToString(), TextOf("HUD/creditsText"));
			// Two buildings, matching the two logged states below: the dog building at level 1 and
			// the cat building locked.
			Assert.Equal(2, Object.FindObjectsOfType<Building>().Length);
			Assert.Contains("Building State Entered: Dogs: Level 1", game.Output);
			Assert.Contains("Building State Entered: Cats: Locked", game.Output);
		}

		[Theory]
		[InlineData("click HUD/homeButton")]
		[InlineData("key escape")]
		public void HomeButtonAndBackKeyShutDownThePlayerAndShowTheMainMenu(string command)
		{
			var game = new Game();
			game.Run("click playButton", "wait 1");
			// Accepting every offered mission first puts animals in the world, and the NotEmpty
			// check below proves the shutdown has agents to remove.
			while (PetHotel.UI.Dialogs.UIMissionStartDialog.Instance.gameObject.activeSelf)
			{
				game.Run("click acceptButton", "wait 1");
			}

			Assert.NotEmpty(Object.FindObjectsOfType<PetHotel.GameLogic.Animals.AbstractAnimalAgent>());

			game.Run(command, "wait 1");

			Assert.True(UIMainMenu.Instance.gameObject.activeSelf);
			Assert.False(UIHUDMenu.Instance.gameObject.activeSelf);
			Assert.False(LocalPlayer.Instance.IsInitialized);
			Assert.Empty(Object.FindObjectsOfType<PetHotel.GameLogic.Animals.AbstractAnimalAgent>());
		}

		[Fact]
		public void BackKeyOnTheMainMenuSendsTheAppToTheBackgroundOnlyOutsideTheEditorWithoutDialog()
		{
			var game = new Game();
			// A fresh game sits on the main menu outside the editor, so escape prints
			// moveTaskToBack; in editor mode, and after the options button was clicked, it prints
			// nothing.
			Assert.Contains("moveTaskToBack", game.Run("key escape"));

			EngineHost.SetEditor(true);
			Assert.DoesNotContain("moveTaskToBack", game.Run("key escape"));

			EngineHost.SetEditor(false);
			game.Run("click MainMenu/optionsButton");
			Assert.DoesNotContain("moveTaskToBack", game.Run("key escape"));
		}

		[Fact]
		public void ProgressSurvivesQuittingAndStartingAgain()
		{
			var game = new Game();
			game.Run("click playButton", "wait 1", "click acceptButton", "wait 1");
			LocalPlayer.Instance.AddCredits(35);
			PlayerRecord before = LocalPlayer.Instance.Record;
			// The count is copied to an int before Quit; the second Game reads the same save
			// folder, so its record can only come from what the first one left there.
			int missions = before.Missions.Count;
			Assert.True(missions > 0);
			game.Quit();

			var again = new Game(game.SaveFolder);
			again.Run("click playButton", "wait 1");
			PlayerRecord after = LocalPlayer.Instance.Record;

			Assert.Equal(before.Credits, after.Credits);
			Assert.Equal(before.Days, after.Days);
			Assert.Equal(missions, after.Missions.Count);
			Assert.Equal(before.Guid, after.Guid);
		}

		[Fact]
		public void HudCountsUpCreditsAndShowsSpinAndShopState()
		{
			var game = new Game();
			game.Run("click playButton", "wait 1");
			int credits = LocalPlayer.Instance.Record.Credits;

			LocalPlayer.Instance.AddCredits(120);
			// After 0.1 seconds the label must still differ from the new total, and after a
			// further 3 seconds it must show the total in the ToCredits format.
			game.Run("wait 0.1");
			Assert.NotEqual((credits + 120).ToString(), TextOf("HUD/creditsText"));
			game.Run("wait 3");
			Assert.Equal((credits + 120).ToCredits(), TextOf("HUD/creditsText"));

			// A new player's spin is due at once: the effect shows instead of the clock; the store has unbought items.
			Assert.False(SceneObjects.Get<GameObject>(UIHUDMenu.Instance, "clock").activeSelf);
			Assert.True(SceneObjects.Get<GameObject>(UIHUDMenu.Instance, "dailySpinEffect").activeSelf);
			Find("HUD/iapButton");
		}

		[Fact]
		public void DragThresholdFollowsTheScreenDpi()
		{
			new Game();
			// Passing 160 to UpdatePixelDrag halves the threshold, from 26 to 13.
			Assert.Equal(26, UnityEngine.EventSystems.EventSystem.current.pixelDragThreshold);
			Object.FindObjectsOfType<PetHotel.Input.EventSystemDragTreshold>()[0].UpdatePixelDrag(160);
			Assert.Equal(13, UnityEngine.EventSystems.EventSystem.current.pixelDragThreshold);
		}
	}
}

/*
 * Plays the real-money shop, credit unlocks of the cat house and level upgrades of the dog house
 * through a `Game`, and checks building records, purchase flags, credits, logged state changes and
 * scene models. `Play` enters the world from the main menu and sets the player's credits; some
 * tests also switch `IAPManager.SimulatePaid` on or change network reachability before they act.
 * `WithGuids` rewrites the dog building's upgrade-state guids, and one test applies it both before
 * and after a restart from the save folder, so the saved level must load again under those keys.
 * `Record` and `HasModel` read the results from the player's records and from the scene.
 */
namespace PetHotel.Tests
{
	using System.Linq;
	using PetHotel.GameLogic.Animals;
	using PetHotel.GameLogic.Player;
	using PetHotel.GameLogic.World.Buildings;
	using PetHotel.GameLogic.World.Buildings.Statemachine;
	using PetHotel.Host;
	using PetHotel.Platform.IAP;
	using PetHotel.UI.Menus.MinigameEnclosure;
	using UnityEngine;
	using Xunit;

	/// <summary>
	/// Issue 8: the real-money shop, unlocking and upgrading buildings.
	/// </summary>
	public sealed class Issue8BuildingsStoreTests
	{
		// Shop rows in the database's order: the bundle (its own row), then the cat house, then all pets.
		private const string CatHouseRow = "itemPrefab(Clone)#1";

		/// <summary>
		/// Row of the level-2 upgrade in the upgrade dialog, where the tests find its cost, rewards
		/// and button.
		/// </summary>
		private const string Level2Row = "upgradeItemPrefab(Clone)#2";

		[Fact]
		public void ShopListsStoreItemsAndAnUnpaidPurchaseGrantsNothing()
		{
			Game game = new Game();
			string shown = game.Run("click iapButton", "wait 1", "show");
			Assert.Contains("bundleItemPrefab(Clone)/titleText = \"Big bundle\"", shown);
			Assert.Contains(CatHouseRow + "/descriptionText = \"Unlock the cat house.\"", shown);
			Assert.Contains(CatHouseRow + "/buyButton", shown);

			// The second click goes to a row of the list rebuilt after the first purchase.
			for (int i = 0; i < 2; i++)
			{
				Assert.Contains("purchase of 'pethotel.cathouse' not paid", game.Run("click " + CatHouseRow + "/buyButton", "wait 1"));
			}

			Assert.False(IAPItemDatabase.GetIAPItemBySku("pethotel.cathouse").IsPurchased);
			Assert.Contains(CatHouseRow + "/buyButton", game.Run("show"));
			game.Run("click closeButton", "wait 1", "click playButton", "wait 1");
			// The building is checked after entering the world, to show that the refused purchase
			// left no unlock behind.
			Assert.False(Record(AnimalType.Cat).IsUnlocked);
		}

		[Fact]
		public void PaidPurchaseFromTheHudUnlocksTheBuildingAndOffersItsMissions()
		{
			Game game = Play(new Game(), 0);
			IAPManager.Instance.SimulatePaid = true;
			string output = game.Run("click HUD/iapButton", "wait 1", "click " + CatHouseRow + "/buyButton", "wait 1", "show");
			Assert.Contains("Building State Entered: Cats: Level 1", output);
			Assert.True(Record(AnimalType.Cat).IsUnlocked);
			Assert.True(IAPItemDatabase.GetIAPItemBySku("pethotel.cathouse").IsPurchased);
			// The cat-house row loses its buy button, and the bundle offer is no longer listed.
			Assert.DoesNotContain(CatHouseRow + "/buyButton", output);
			Assert.DoesNotContain("Big bundle", output);

			// " cat " appears in the output after the shop closes, which shows that the unlocked
			// building offers its missions; no new animal type is left pending.
			Assert.Contains(" cat ", game.Run("click closeButton", "wait 1", "show"));
			Assert.Empty(LocalPlayer.Instance.Record.NewAnimalTypes);
		}

		[Fact]
		public void PaidBundleFromTheMainMenuBuysItsItemsForTheSavedPlayer()
		{
			Game game = new Game();
			IAPManager.Instance.SimulatePaid = true;
			game.Run("click iapButton", "wait 1", "click bundleItemPrefab(Clone)/buyButton", "wait 1");
			Assert.True(IAPItemDatabase.GetIAPItemBySku("pethotel.cathouse").IsPurchased);
			Assert.True(IAPItemDatabase.GetIAPItemBySku("pethotel.allpets").IsPurchased);

			Assert.Contains("Building State Entered: Cats: Level 1", game.Run("click closeButton", "wait 1", "click playButton", "wait 1"));
			// With all purchases owned, the HUD hides its store button.
			Assert.DoesNotContain("HUD/iapButton", game.Run("show"));
		}

		[Fact]
		public void WithoutNetworkTheShopOffersAReconnect()
		{
			Game game = new Game();
			EngineHost.SetInternetReachability(NetworkReachability.NotReachable);
			string shown = game.Run("wait 1", "click iapButton", "wait 1", "show");
			Assert.Contains("dialog MessageBoxYesNoDialog", shown);
			Assert.DoesNotContain("dialog IAPShopDialog", shown);
			// Accepting the yes/no dialog tries the store again, and it is still unreachable at
			// this point.
			Assert.Contains("IAPManager: store not reachable.", game.Run("click acceptButton", "wait 1"));

			EngineHost.SetInternetReachability(NetworkReachability.ReachableViaLocalAreaNetwork);
			Assert.Contains("dialog IAPShopDialog", game.Run("wait 1", "click iapButton", "wait 1", "show"));
		}

		/// <summary>
		/// The cost is 150 credits: 150 unlocks and leaves 0, while 149 is one short and leaves the
		/// credits untouched.
		/// </summary>
		[Theory]
		[InlineData(150, true)]
		[InlineData(149, false)]
		public void UnlockBuildingForCredits(int credits, bool unlocks)
		{
			Game game = Play(new Game(), credits);
			string output = game.Run("click World/Cats", "wait 1", "show");
			Assert.Contains("UnlockBuildingDialog/softCurrencyText = \"150\"", output);
			Assert.Contains("UnlockBuildingDialog/iapBuyButton", output);

			output = game.Run("click unlockButton", "wait 1", "show");
			Assert.Equal(unlocks, Record(AnimalType.Cat).IsUnlocked);
			Assert.Equal(unlocks, IAPItemDatabase.GetIAPItemBySku("pethotel.cathouse").IsPurchased);
			Assert.Equal(unlocks ? 0 : credits, LocalPlayer.Instance.Record.Credits);
			Assert.Equal(unlocks, output.Contains("Building State Entered: Cats: Level 1"));
			Assert.Equal(!unlocks, output.Contains("dialog UnlockBuildingDialog"));
			// An unlock also unlocks every enclosure of the building, so no locked one is found.
			Assert.Equal(unlocks, Record(AnimalType.Cat).FindFirst(e => !e.IsUnlocked) == null);
			Assert.Equal(unlocks, HasModel(AnimalType.Cat, "CatsHouse1"));

			if (!unlocks)
			{
				// While the dialog stays open, its store button is the other way to buy, and here
				// it is unpaid.
				Assert.Contains("purchase of 'pethotel.cathouse' not paid", game.Run("click iapBuyButton", "wait 1"));
				Assert.False(Record(AnimalType.Cat).IsUnlocked);
			}
		}

		[Fact]
		public void UnlockDialogOffersNoStoreButtonForAPurchasedItem()
		{
			Game game = Play(new Game(), 0);
			// Setting the flag directly stands in for an earlier purchase, without unlocking the
			// building.
			IAPItemDatabase.GetIAPItemBySku("pethotel.cathouse").IsPurchased = true;
			string output = game.Run("click World/Cats", "wait 1", "show");
			Assert.Contains("dialog UnlockBuildingDialog", output);
			Assert.DoesNotContain("iapBuyButton", output);
		}

		/// <summary>
		/// Level 2 costs 100: 120 upgrades and leaves 20, while 99 cannot afford it.
		/// </summary>
		[Theory]
		[InlineData(120, true)]
		[InlineData(99, false)]
		public void UpgradeBuildingFromTheEnclosureMenu(int credits, bool upgrades)
		{
			Game game = Play(new Game(), credits);
			game.Run("click World/Dogs/Enclosure1", "wait 1");
			UIMinigameEnclosure menu = UIMinigameEnclosure.Instance;
			// The upgrade marker on the enclosure menu is shown only when the player can afford
			// the next level.
			Assert.Equal(upgrades, SceneObjects.Get<GameObject>(menu, "newUpgradeIndicator").activeSelf);

			string output = game.Run("click MinigameEnclosure/upgradeButton", "wait 1", "show");
			Assert.Contains(Level2Row + "/costsText = \"100\"", output);
			Assert.Contains(Level2Row + "/rewardLayoutGroup/rewardItemPrefab(Clone)#2/text = \"A toy in pen 1\"", output);
			// Only the next level has an upgrade button; level 3 is listed without one.
			Assert.DoesNotContain("upgradeItemPrefab(Clone)#3/upgradeButton", output);

			output = game.Run("click " + Level2Row + "/upgradeButton", "wait 1", "show");
			Assert.Equal(upgrades, output.Contains("LevelUpDialog/levelUpText = \"Level 2\""));
			// The wait lets the level-up sequence finish before the building state and the models
			// are checked.
			output = game.Run("wait 3", "show");
			BuildingRecord dogs = Record(AnimalType.Dog);
			Assert.Equal(upgrades ? 2 : 1, dogs.GetCurrentLevel());
			Assert.Equal(upgrades ? credits - 100 : credits, LocalPlayer.Instance.Record.Credits);
			Assert.Equal(upgrades, output.Contains("Building State Entered: Dogs: Level 2"));
			Assert.Equal(upgrades, output.Contains("levelText = \"Level 2\""));
			Assert.Equal(upgrades, HasModel(AnimalType.Dog, "DogsHouse2"));
			InteractableObjectSettings toy = Resources.Load<InteractableObjectSettings>("Buildings/Dogs/Toy1");
			// The level-2 reward, a toy in pen 1, is unlocked on that enclosure's
			// interactable-object record.
			Assert.Equal(upgrades, dogs.FindFirst(e => e.SettingsId == "Enclosure.Dogs.1").LoadOrCreateInteractableObject(toy).IsUnlocked);
		}

		[Fact]
		public void UpgradesKeepOneRecordKeyAndAreSaved()
		{
			// The states of a Unity asset carry guids unlike their names; the upgrade records must still have one key.
			Game game = Play(WithGuids(new Game()), 350);
			game.Run("click World/Dogs/Enclosure1", "wait 1");

			// The second time the dialog reuses its pooled rows.
			for (int level = 2; level <= 3; level++)
			{
				string row = "upgradeItemPrefab(Clone)#" + level + "/upgradeButton";
				// Each pass reopens the dialog and expects the next level's state to be entered
				// within the 4 s wait.
				Assert.Contains("Dogs: Level " + level, game.Run("click MinigameEnclosure/upgradeButton", "wait 1", "click " + row, "wait 4"));
			}

			game.Quit();
			// The guids are set again on the new game, so loading the save must find the level
			// under the same keys.
			Game again = Play(WithGuids(new Game(game.SaveFolder)), 0);
			Assert.Contains("Building State Entered: Dogs: Level 3", again.Output);
			Assert.Equal(3, Record(AnimalType.Dog).GetCurrentLevel());
		}

		private static Game Play(Game game, int credits)
		{
			// Enters the world and closes the two dialogs that open at the start, then adds the
			// given credits (zero adds none).
			game.Run("click playButton", "wait 1", "click closeButton", "wait 1", "click closeButton", "wait 1");
			LocalPlayer.Instance.AddCredits(credits);
			return game;
		}

		private static Game WithGuids(Game game)
		{
			// Changes the loaded settings asset itself rather than a copy inside the game.
			BuildingStatemachine statemachine = (BuildingStatemachine)Resources.Load<BuildingSettings>("Buildings/Dogs").Statemachine;
			foreach (UpgradeState state in statemachine.UpgradeStates)
			{
				// For example, level 2 gets "a1b2c3d4-0002", which differs from the state's name.
				SceneObjects.Set(state, "guid", "a1b2c3d4-000" + state.Level);
			}

			return game;
		}

		private static BuildingRecord Record(AnimalType type)
		{
			return LocalPlayer.Instance.Record.Buildings.FindFirst(b => b.Settings.AnimalType == type);
		}

		private static bool HasModel(AnimalType type, string model)
		{
			foreach (Building building in Object.FindObjectsOfType<Building>())
			{
				// The search includes inactive children and matches by name prefix, so a model
				// counts even when hidden.
				if (building.Settings.AnimalType == type && building.GetComponentsInChildren<Transform>(true).Any(t => t.name.StartsWith(model)))
				{
					return true;
				}
			}

			return false;
		}
	}
}

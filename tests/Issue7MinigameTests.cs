/*
 * Plays the enclosure minigame, the food shop and the shower minigame through scripted clicks,
 * drags, keys and waits on a `Game`, with two guests accepted into the two dog pens. Each test
 * starts a fresh game with `Start`, then reads state straight from the enclosure records that
 * `Pen` finds and from the player's inventory. `Stock` gives the player item packs before the
 * drags that use them. `Field` reads named members of scene objects such as highlights, hooks and
 * drag items, so the tests can check state that the `show` text does not print.
 */
namespace PetHotel.Tests
{
	using System.Linq;
	using PetHotel.GameLogic.Animals;
	using PetHotel.GameLogic.Items;
	using PetHotel.GameLogic.Minigames;
	using PetHotel.GameLogic.Player;
	using PetHotel.GameLogic.World.Buildings;
	using PetHotel.Host;
	using PetHotel.UI.Menus.MinigameEnclosure;
	using UnityEngine;
	using Xunit;

	/// <summary>
	/// Issue 7: the enclosure minigame, the item shop and the shower minigame, played through the host's commands with
	/// two guests (Dogs/Enclosure1 and Dogs/Enclosure2).
	/// </summary>
	public sealed class Issue7MinigameTests
	{
		[Fact]
		public void EnclosureMinigameFeedsWatersCleansTreatsAndPets()
		{
			// Each test gets its own game, so stock, satisfaction and bowl states do not carry
			// over between tests.
			Game game = Start();
			EnclosureRecord pen = Pen(1);
			pen.IsDirty = true;
			// One food pack gives the "x3" below; test two checks that a single feed leaves `Count
			// - 1`.
			Stock(pen.Settings.FoodItem, pen.Settings.TreatItem);
			string shown = game.Run("click Dogs/Enclosure1", "show");
			Assert.Contains("infoDaysText = \"1/3\"", shown);
			Assert.Contains("foodNumberText = \"x3\"", shown);

			int satisfaction = pen.GetAnimal(0).Satisfaction;
			bool[] lit = null;
			// The callback fires 0.1 s in, while the 0.2 s drag below is still over the food bowl.
			// It reads whether each bowl's highlight instance exists, using Unity's bool
			// conversion of an object. So only the bowl under the pointer may be highlighted, not
			// the water bowl or the other pen's bowl.
			global::Coroutine.WaitForSeconds(0.1f, () => lit = new[] { "Enclosure1/foodBowl", "Enclosure1/waterBowl", "Enclosure2/foodBowl" }
				.Select(path => (bool)Field<GameObject>(Object.FindObjectsOfType<Bowl>().Single(b => ScenePath.Of(b.transform).EndsWith(path)), "highlightInstance")).ToArray());
			game.Run("drag foodDragDrop Enclosure1/foodBowl 0.2");
			Assert.Equal(new[] { true, false, false }, lit);
			game.Run("drag waterDragDrop Enclosure1/waterBowl", "drag cleanDragDrop Dogs/Enclosure1",
				"drag treatDragDrop Enclosure1/Dog(Clone)#1", "drag petDragDrop Enclosure1/Dog(Clone)#2");
			Assert.Equal(BowlState.Filled, pen.FoodBowlState);
			Assert.Equal(BowlState.Filled, pen.WaterBowlState);
			Assert.False(pen.IsDirty);
			Assert.True(pen.UsedTreat && pen.PetAnimal);
			// A treat and petting together raise satisfaction by one step only, capped at 4: 2
			// becomes 3, and 4 stays 4.
			Assert.Equal(System.Math.Min(satisfaction + 1, 4), pen.GetAnimal(0).Satisfaction);
			// One feed uses one of the three stocked portions.
			Assert.Equal(2, LocalPlayer.Instance.GetNumberOfItems(pen.Settings.FoodItem));
			Assert.True(Field<GameObject>(UIMinigameEnclosure.Instance, "feedingHook").activeSelf);
			Assert.Contains("foodNumberText = \"x2\"", game.Run("show"));
			// Pen 2 is a separate record, and filling pen 1 must not touch it.
			Assert.Equal(BowlState.Empty, Pen(2).FoodBowlState);

			Assert.Contains("menu HUD", game.Run("key escape", "show"));
			// Escape closes the minigame, so no runtime is current any more.
			Assert.False(MinigameRuntimeManager.Current);
		}

		[Fact]
		public void FilledBowlSecondTreatAndWrongDropAreRefused()
		{
			Game game = Start();
			EnclosureRecord pen = Pen(1);
			Stock(pen.Settings.FoodItem, pen.Settings.TreatItem);
			// The day cycle's hint about the hungry guests opens their enclosure when it is closed.
			Assert.Contains("hungry", game.Run("click HUD/cycleDayButton", "show"));
			// Each of these drops is refused: water on the food bowl, food on the water bowl, and
			// water on a bowl in the other pen.
			game.Run("click TutorialMessage/closeButton", "drag waterDragDrop Enclosure1/foodBowl", "drag foodDragDrop Enclosure1/waterBowl",
				"drag waterDragDrop Enclosure2/waterBowl");
			Assert.Equal(BowlState.Empty, pen.WaterBowlState);
			Assert.Equal(BowlState.Empty, pen.FoodBowlState);
			Assert.Equal(BowlState.Empty, Pen(2).WaterBowlState);

			game.Run("drag foodDragDrop Enclosure1/foodBowl", "drag treatDragDrop Enclosure1/Dog(Clone)#1");
			// Satisfaction is read after the first treat, so any change from here on would come
			// from a second treat.
			int satisfaction = pen.GetAnimal(0).Satisfaction;
			// Firing the animator triggers again directly must not use up more items or add
			// another treat.
			foreach (string trigger in new[] { "GiveFood", "GiveTreat" })
			{
				MinigameRuntimeManager.Current.Controller.SetTrigger(trigger);
				game.Run("wait 0.2");
			}

			Assert.Equal(pen.Settings.FoodItem.Count - 1, LocalPlayer.Instance.GetNumberOfItems(pen.Settings.FoodItem));
			Assert.Equal(pen.Settings.TreatItem.Count - 1, LocalPlayer.Instance.GetNumberOfItems(pen.Settings.TreatItem));
			Assert.Equal(satisfaction, pen.GetAnimal(0).Satisfaction);
		}

		[Fact]
		public void ShopSellsAPackForCreditsAndRefusesWithoutThem()
		{
			Game game = Start();
			ItemSettings food = Pen(1).Settings.FoodItem;
			string shown = game.Run("click Dogs/Enclosure1", "drag foodDragDrop Enclosure1/foodBowl", "show");
			Assert.Contains("dialog ShopDialog", shown);
			Assert.Equal(BowlState.Empty, Pen(1).FoodBowlState);

			Assert.Contains("dialog ShopDialog", game.Run("click ShopDialog/buyButton", "show"));
			Assert.Equal(0, LocalPlayer.Instance.GetNumberOfItems(food));

			// The purchase leaves exactly 1 credit, so the price is taken once and the player had
			// no credits before.
			LocalPlayer.Instance.AddCredits(food.Price + 1);
			shown = game.Run("click ShopDialog/buyButton", "show");
			Assert.DoesNotContain("dialog ShopDialog", shown);
			Assert.Equal(1, LocalPlayer.Instance.Record.Credits);
			Assert.Equal(food.Count, LocalPlayer.Instance.GetNumberOfItems(food));
			Assert.Contains("foodNumberText = \"x" + food.Count + "\"", shown);
		}

		[Fact]
		public void ShowerRunsFourStagesThenTheGuestIsHappier()
		{
			Game game = Start();
			AnimalRecord dog = Pen(1).GetAnimal(0);
			int satisfaction = dog.Satisfaction;
			game.Run("click Dogs/Enclosure1", "drag customMinigameDragDrop Enclosure1/Dog(Clone)#1");
			UIMinigameShower menu = Object.FindObjectsOfType<UIMinigameShower>().Single();
			string[] tools = { "firstShowerDragAndDrop", "soapDragAndDrop", "secondShowerDragAndDrop", "towelDragAndDrop" };
			for (int stage = 0; stage < tools.Length; stage++)
			{
				for (int i = 0; i < tools.Length; i++)
				{
					// At each stage only the current tool can be dragged, and only the earlier
					// tools show their done hook.
					Assert.Equal(i == stage, Field<UIMinigameShowerDragDropItem>(menu, tools[i]).IsDraggable);
					Assert.Equal(i < stage, Field<GameObject>(Field<UIMinigameShowerDragDropItem>(menu, tools[i]), "hook").activeSelf);
				}

				// Too short, then over the bowl instead of the animal: the stage goes on.
				game.Run("drag " + tools[stage] + " Enclosure1/Dog(Clone)#1 1", "drag " + tools[stage] + " Enclosure1/foodBowl 3");
				Assert.True(Field<UIMinigameShowerDragDropItem>(menu, tools[stage]).IsDraggable);
				// 2.2 s over the dog is long enough to finish the stage and hand over to the next
				// tool.
				game.Run("drag " + tools[stage] + " Enclosure1/Dog(Clone)#1 2.2");
			}

			Assert.True(Field<GameObject>(Field<UIMinigameShowerDragDropItem>(menu, "towelDragAndDrop"), "hook").activeSelf);
			Assert.Contains("menu MinigameEnclosure", game.Run("wait 1", "show"));
			// A finished shower gives one satisfaction step, capped at 4 as in the enclosure test.
			Assert.Equal(System.Math.Min(satisfaction + 1, 4), dog.Satisfaction);
		}

		[Fact]
		public void BackCancelsTheShowerWithoutResult()
		{
			Game game = Start();
			AnimalRecord dog = Pen(1).GetAnimal(0);
			int satisfaction = dog.Satisfaction;
			// The first stage is played for 3.5 s before Back, so the test cancels progress that
			// was already made.
			game.Run("click Dogs/Enclosure1", "drag customMinigameDragDrop Enclosure1/Dog(Clone)#1", "drag firstShowerDragAndDrop Enclosure1/Dog(Clone)#1 3.5");
			Assert.Contains("menu MinigameEnclosure", game.Run("click MinigameShower/backButton", "show"));
			Assert.Equal(satisfaction, dog.Satisfaction);

			game.Run("drag customMinigameDragDrop Enclosure1/Dog(Clone)#1");
			UIMinigameShower menu = Object.FindObjectsOfType<UIMinigameShower>().Single();
			// Reopening restarts at the first tool; the cancelled run keeps no stage.
			Assert.True(Field<UIMinigameShowerDragDropItem>(menu, "firstShowerDragAndDrop").IsDraggable);
			Assert.False(Field<UIMinigameShowerDragDropItem>(menu, "soapDragAndDrop").IsDraggable);
		}

		[Theory]
		[InlineData("petDragDrop")]
		[InlineData("treatDragDrop")]
		public void PettingOrATreatSparesTheNightsSatisfactionLoss(string tool)
		{
			Game game = Start();
			Stock(Pen(1).Settings.TreatItem);
			// Escape closes the minigame before the night, so only the pet or treat reaches the
			// day cycle.
			game.Run("click Dogs/Enclosure1", "drag " + tool + " Enclosure1/Dog(Clone)#1", "key escape");
			int petted = Pen(1).GetAnimal(0).Satisfaction, other = Pen(2).GetAnimal(0).Satisfaction;
			// Both pens are fed and watered, so missing food or water cannot be what lowers
			// satisfaction.
			foreach (EnclosureRecord pen in new[] { Pen(1), Pen(2) })
			{
				Stock(pen.Settings.FoodItem);
				LocalPlayer.Instance.GiveFood(pen);
				LocalPlayer.Instance.GiveWater(pen);
			}

			game.Run("click HUD/cycleDayButton", "wait 10");
			Assert.Equal(2, LocalPlayer.Instance.Record.Days);
			Assert.Equal(petted, Pen(1).GetAnimal(0).Satisfaction);
			// The unpetted guest loses one step, floored at 1: 3 becomes 2, and 1 stays 1.
			Assert.Equal(System.Math.Max(other - 1, 1), Pen(2).GetAnimal(0).Satisfaction);
		}

		/// <summary>
		/// A new game with the first two guests accepted (into the two dog pens).
		/// </summary>
		private static Game Start()
		{
			Game game = new Game();
			// Two accepts take the first two guests, which land in Dogs/Enclosure1 and
			// Dogs/Enclosure2.
			game.Run("click playButton", "wait 1", "click acceptButton", "wait 1", "click acceptButton", "wait 1");
			return game;
		}

		private static EnclosureRecord Pen(int n)
		{
			// `Single` throws unless exactly one enclosure with that name sits under a parent
			// named "Dogs".
			return Object.FindObjectsOfType<Enclosure>().Single(e => e.name == "Enclosure" + n && e.transform.parent.name == "Dogs").Controller.Record;
		}

		private static void Stock(params ItemSettings[] items)
		{
			foreach (ItemSettings item in items)
			{
				// Each settings entry adds one new item record, which is one pack of that item.
				LocalPlayer.Instance.AddItem(new ItemRecord(item));
			}
		}

		private static T Field<T>(object owner, string name)
		{
			return SceneObjects.Get<T>(owner, name);
		}
	}
}

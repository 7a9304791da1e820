/*
 * Plays the game through host commands and checks both the printed "show" output and the records
 * behind it. Most tests begin with Start, which accepts two guests into the dog pens, then reach
 * the records through LocalPlayer.Instance and Pen. Lines picks the output lines that begin with a
 * given prefix, and Field reads private fields through SceneObjects.Get. Persistence is checked by
 * reloading, either with LocalPlayer.LoadRecord or with a new Game on the same save folder.
 * LocalPlayer is static and outlives a Game, so Start resets its video flag.
 */
namespace PetHotel.Tests
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text.RegularExpressions;
	using PetHotel.GameLogic;
	using PetHotel.GameLogic.Items;
	using PetHotel.GameLogic.Missions;
	using PetHotel.GameLogic.Player;
	using PetHotel.GameLogic.World;
	using PetHotel.GameLogic.World.Buildings;
	using PetHotel.Host;
	using PetHotel.Platform.Ads;
	using PetHotel.Platform.IAP;
	using PetHotel.UI.Dialogs;
	using UnityEngine;
	using Xunit;

	/// <summary>
	/// Issue 6: missions, the day cycle, the daily spin, collectibles and the satisfaction pop-up, played through the
	/// host's commands from a new game (two dog pens; the cat house unlocked by a test's own paid purchase).
	/// </summary>
	public sealed class Issue6MissionsDayTests
	{
		[Fact]
		public void MissionsAreOfferedOneAtATimeAcceptedAndSkipped()
		{
			Game game = new Game();
			string shown = game.Run("click playButton", "wait 1", "show");
			// Exactly one mission start dialog is listed after play, which keeps the offers to one
			// at a time.
			Assert.Single(Lines(shown, "dialog MissionStartDialog"));
			game.Run("click acceptButton", "wait 1");
			// Takes the record's first mission; its animal name, its duration and its owner must
			// all have appeared in the dialog text captured before it was accepted.
			MissionRecord mission = LocalPlayer.Instance.Record.Missions.FindFirst(m => true);
			Assert.Contains(mission.GetAnimal(0).GetLocalizedName(), shown);
			Assert.Contains(mission.Duration + " day", shown);
			Assert.Contains(Localizer.Get(mission.Owner.Name), shown);
			Assert.Same(Pen("Dogs", 1), mission.Enclosure);
			// Each animal of the mission must show up as exactly one drop line for a dog clone in
			// the first dog pen.
			Assert.Equal(mission.Animals.Count, Lines(game.Run("show"), "drop  World/Dogs/Enclosure1/Dog(Clone)").Count);

			// The second pen is offered only now; the cat house bought in the shop brings a (skippable) offer when the shop closes.
			game.Run("click acceptButton", "wait 1");
			Assert.Equal(2, LocalPlayer.Instance.Record.Missions.Count);
			// Set before the buy button, so the shop purchase of the cat house is simulated as
			// paid.
			IAPManager.Instance.SimulatePaid = true;
			shown = game.Run("click HUD/iapButton", "click itemPrefab(Clone)#1/buyButton", "click IAPShopDialog/closeButton", "wait 1", "show");
			Assert.Contains("MissionStartDialog/skipButton", shown);
			// Skipping the cat offer closes the dialog, leaves the cat pen empty and keeps the
			// mission count at 2; the reload below confirms that the skip did not save a third
			// mission.
			Assert.DoesNotContain("dialog MissionStartDialog", game.Run("click skipButton", "wait 1", "show"));
			Assert.True(Pen("Cats", 1).IsEmpty);
			Assert.Equal(2, LocalPlayer.Instance.Record.Missions.Count);
			new Game(game.SaveFolder).Run("click playButton", "wait 1");
			Assert.Equal(2, LocalPlayer.Instance.Record.Missions.Count);
		}

		/// <summary>
		/// Cases are (video, adManager, customDebriefing): plain, video watched, ad manager
		/// destroyed, and the mission's own debriefings.
		/// </summary>
		[Theory]
		[InlineData(false, true, false)]
		[InlineData(true, true, false)]
		[InlineData(false, false, false)]
		[InlineData(false, true, true)]
		public void DaysPassUntilTheDueMissionIsFinishedAndPaid(bool video, bool adManager, bool customDebriefing)
		{
			Game game = Start();
			// This flag decides both whether the finish dialog offers the bonus button and whether
			// the reward is doubled below.
			SupersonicManager.Instance.SimulateRewardedVideoWatched = video;
			List<MissionRecord> missions = new List<MissionRecord>();
			LocalPlayer.Instance.Record.Missions.ForEachMission(missions.Add);
			// The mission with the smallest Duration comes due first, and the loop below cycles
			// exactly that many days.
			MissionRecord due = missions.OrderBy(m => m.Duration).First();
			EnclosureRecord pen = due.Enclosure;

			// The mission's own debriefings, the defaults reversed, in place of the default ones (its reward stays the default).
			string[] debriefing = { "Mission.Debriefing.Excellent", "Mission.Debriefing.Good", "Mission.Debriefing.Okay", "Mission.Debriefing.Bad" };
			// The array is the default order reversed, and the check further down indexes it by
			// AverageSatisfaction - 1; for example, an average of 4 must yield
			// "Mission.Debriefing.Bad" only in the custom case.
			if (customDebriefing)
			{
				// SceneObjects.Set writes the settings' private fields by name, switching off the
				// default debriefings.
				SceneObjects.Set(due.Settings, "useDefaultDebriefing", false);
				SceneObjects.Set(due.Settings, "debriefing", debriefing);
			}

			for (int day = 1; day <= due.Duration; day++)
			{
				CareAll();
				// Satisfaction is read after care. The night must then show a "-1" message exactly
				// when it was above 1, so a guest already at 1 gets none.
				int satisfaction = due.GetAnimal(0).Satisfaction;
				Assert.Contains("dialog DayCycleDialog", game.Run("click HUD/cycleDayButton", "wait 2", "show"));
				Assert.Equal(satisfaction > 1, game.Run("wait 0.5", "show").Contains("messageText = \"-1\""));
				Assert.DoesNotContain("dialog DayCycleDialog", game.Run("wait 1", "show"));
				Assert.Equal(day + 1, LocalPlayer.Instance.Record.Days);
				// After each night the pen is dirty again with both bowls empty, and the reloaded
				// record already holds the new day.
				Assert.True(pen.IsDirty && pen.FoodBowlState == BowlState.Empty && pen.WaterBowlState == BowlState.Empty);
				Assert.Equal(day + 1, LocalPlayer.LoadRecord().Days);
			}

			if (!adManager)
			{
				// Destroying the manager before the finish dialog opens covers the path without an
				// ad manager; that case also runs with video false, so no bonus button is
				// expected.
				UnityEngine.Object.Destroy(SupersonicManager.Instance);
			}

			string shown = game.Run("wait 3", "show");
			Assert.Contains("dialog MissionFinishDialog", shown);
			Assert.Equal(video, shown.Contains("MissionFinishDialog/bonusButton"));
			Assert.Contains(due.GetLocalizedDebriefing(), shown);
			Assert.Equal(customDebriefing, due.Settings.GetDebriefingLocaId(due.AverageSatisfaction) == debriefing[due.AverageSatisfaction - 1]);
			Assert.Contains("rewardCreditsText = \"" + due.GetReward() + "\"", shown);
			// The number of active satisfaction icons equals the average satisfaction.
			Assert.Equal(due.AverageSatisfaction, Field<GameObject[]>(UIMissionFinishDialog.Instance, "satisfactionIcons").Count(s => s.activeSelf));

			// A reward of 50 with the video becomes 100; the assertion compares the whole balance
			// with this value, not a difference.
			int reward = due.GetReward() * (video ? 2 : 1);
			game.Run(video ? "click bonusButton" : "click MissionFinishDialog/closeButton", "wait 5");
			Assert.Equal(reward, LocalPlayer.Instance.Record.Credits);
			Assert.False(LocalPlayer.Instance.Record.Missions.Contains(due));
			// Paying the mission empties its pen and leaves the animal without a controller.
			Assert.True(pen.IsEmpty && due.GetAnimal(0).Controller == null);
			Assert.Equal(video, LocalPlayer.Instance.WatchedRewardedVideo);
		}

		[Fact]
		public void NextDayShowsOneHintByPriorityAndItOpensThatPen()
		{
			Game game = Start();
			CareAll();
			Pen("Dogs", 2).IsDirty = true;
			Pen("Dogs", 1).FoodBowlState = BowlState.Empty;
			string shown = game.Run("click HUD/cycleDayButton", "show");
			// Dogs 2 is dirty and Dogs 1 is hungry, and exactly one hint line appears, naming the
			// dirty pen. After 4 seconds that pen's minigame opens while the day stays at 1.
			Assert.Contains(Pen("Dogs", 2).Settings.Building.GetLocalizedName() + " is dirty", Lines(shown, "text  TutorialMessage/messageText").Single());
			Assert.Contains("menu MinigameEnclosure", game.Run("wait 4", "show"));
			Assert.Same(Pen("Dogs", 2).Controller, GameLogic.Minigames.MinigameRuntimeManager.Current.Target);
			Assert.Equal(1, LocalPlayer.Instance.Record.Days);

			Pen("Dogs", 2).IsDirty = false;
			// Once the dirt is cleared and the minigame is left with escape, the next attempt
			// hints at the hungry pen instead.
			Assert.Contains("hungry", game.Run("key escape", "click HUD/cycleDayButton", "show"));
		}

		[Fact]
		public void DailySpinGrantsOnePrizeThenWaitsForTheInterval()
		{
			Game game = Start();
			game.Run("click dailySpinButton");
			List<ItemSettings> wheel = Field<List<ItemSettings>>(UIDailySpinDialog.Instance, "items");
			// The wheel holds one entry per counted reward, so its length equals the sum of the
			// reward counts.
			Assert.Equal(Field<UIDailySpinDialog.RewardSetup[]>(UIDailySpinDialog.Instance, "rewards").Sum(r => r.count), wheel.Count);
			ItemSettings prize = null;
			Field<UISpinningWheel>(UIDailySpinDialog.Instance, "wheel").OnFinishedSpin += (position, item) => prize = item;
			// The prize comes from OnFinishedSpin, and Wealth counts credits plus item counts, so
			// any prize raises it by its Count.
			int before = Wealth();
			string shown = game.Run("click spinButton", "wait 5", "show");
			Assert.Contains(wheel, item => item == prize);
			Assert.Contains("RewardDialog/nameText = \"" + Localizer.Get(prize.Name) + "\"", shown);
			Assert.Equal(before + prize.Count, Wealth());
			TimeSpan wait = LocalPlayer.Instance.Record.NextSpinTime - DateTime.Now;
			// The next spin lies at most 10 seconds short of a full interval from now.
			Assert.InRange(wait.TotalSeconds, GameSettings.DailySpinInterval.TotalSeconds - 10, GameSettings.DailySpinInterval.TotalSeconds);
			shown = game.Run("click RewardDialog/closeButton", "wait 1", "click dailySpinButton", "wait 1", "show");
			Assert.DoesNotContain("dialog", shown);
			Match clock = Regex.Match(shown, "dailySpinTimerText = \"(?:(\\d+)m )?(\\d+)s\"");
			Assert.True(clock.Success, shown);
			// The timer text is "Xm Ys" or "Ys"; for example, "23m 5s" gives 23 * 60 + 5 = 1385
			// seconds, which must lie within one interval.
			int seconds = (clock.Groups[1].Success ? int.Parse(clock.Groups[1].Value) * 60 : 0) + int.Parse(clock.Groups[2].Value);
			Assert.InRange(seconds, 0, (int)GameSettings.DailySpinInterval.TotalSeconds);
		}

		[Fact]
		public void CollectiblesSpawnUpToTheMaximumAndAClickCollectsOne()
		{
			Game game = Start();
			// Backdating the next spawn by ten minutes makes spawning due; one short wait must
			// fill the record to the maximum, at distinct positions.
			LocalPlayer.Instance.Record.NextCollectibleSpawn = DateTime.Now.AddMinutes(-10);
			game.Run("wait 0.1");
			Assert.Equal(GameSettings.MaxCollectiblesSpawn, LocalPlayer.Instance.Record.Collectibles.Count);
			Collectible[] lying = UnityEngine.Object.FindObjectsOfType<Collectible>();
			Assert.Equal(GameSettings.MaxCollectiblesSpawn, lying.Select(c => c.transform.position).Distinct().Count());

			// A coin is picked by its CoinComponent; clicking it must bring the balance to exactly
			// its count, hide it, and save one fewer collectible.
			Collectible coin = lying.First(c => c.CollectibleRecord.ItemRecord.ItemSettings.GetComponent<CoinComponent>());
			int count = coin.CollectibleRecord.ItemRecord.Count;
			string shown = game.Run("click " + ScenePath.Of(coin.transform), "show");
			Assert.Equal(count, LocalPlayer.Instance.Record.Credits);
			Assert.False(coin.gameObject.activeInHierarchy);
			Assert.Contains("collectMessagePrefab(Clone)", shown);
			Assert.Equal(GameSettings.MaxCollectiblesSpawn - 1, LocalPlayer.LoadRecord().Collectibles.Count);

			Collectible food = UnityEngine.Object.FindObjectsOfType<Collectible>().First(c => c.CollectibleRecord.ItemRecord.ItemSettings.GetComponent<FoodComponent>());
			ItemSettings item = food.CollectibleRecord.ItemRecord.ItemSettings;
			// Collecting food shows the item's count in the HUD as "x" plus the number, and the
			// player then holds that many.
			Assert.Contains("HUD/foodNumberText = \"x" + item.Count + "\"", game.Run("click " + ScenePath.Of(food.transform), "show"));
			Assert.Equal(item.Count, LocalPlayer.Instance.GetNumberOfItems(item));
		}

		[Fact]
		public void SatisfactionPopUpShowsAboveTheGuestWhoseSatisfactionChanged()
		{
			Game game = Start();
			EnclosureRecord pen = Pen("Dogs", 1);
			LocalPlayer.Instance.AddItem(new ItemRecord(pen.Settings.TreatItem));
			// The guest is set to 2 and given a treat, so the pop-up reads "+1". It appears at the
			// guest's x and y and is gone after 1.5 seconds.
			pen.GetAnimal(0).Satisfaction = 2;
			game.Run("wait 2");
			Assert.True(LocalPlayer.Instance.GiveTreat(pen.GetAnimal(0)));
			GameObject popUp = UnityEngine.Object.FindObjectsOfType<UI.Shared.UISatisfactionMessage>().Single().gameObject;
			Vector3 guest = ((GameLogic.Animals.AnimalController)pen.GetAnimal(0).Controller).Agent.transform.position;
			Assert.Equal(new Vector2(guest.x, guest.y), new Vector2(popUp.transform.position.x, popUp.transform.position.y));
			Assert.Contains("satisfactionPrefab(Clone)/messageText = \"+1\"", game.Run("show"));
			Assert.DoesNotContain("satisfactionPrefab(Clone)", game.Run("wait 1.5", "show"));
		}

		/// <summary>A new game with the first two guests accepted (into the two dog pens).</summary>
		private static Game Start()
		{
			Game game = new Game();
			// Each accept is followed by a wait, so the next offer can appear before it is
			// clicked.
			game.Run("click playButton", "wait 1", "click acceptButton", "wait 1", "click acceptButton", "wait 1");

			// The player outlives a Game (a static); another test's video would skip this night's interstitial.
			LocalPlayer.Instance.WatchedRewardedVideo = false;
			return game;
		}

		/// <summary>Feeds, waters and cleans every occupied pen through the player's own care methods.</summary>
		private static void CareAll()
		{
			// Only occupied pens are cared for. One food item is added first, so GiveFood has
			// something to use.
			foreach (Enclosure enclosure in UnityEngine.Object.FindObjectsOfType<Enclosure>().Where(e => !e.Controller.Record.IsEmpty))
			{
				EnclosureRecord pen = enclosure.Controller.Record;
				LocalPlayer.Instance.AddItem(new ItemRecord(pen.Settings.FoodItem));
				LocalPlayer.Instance.CleanEnclosure(pen);
				LocalPlayer.Instance.GiveFood(pen);
				LocalPlayer.Instance.GiveWater(pen);
			}
		}

		private static EnclosureRecord Pen(string building, int n)
		{
			// A pen is identified by an enclosure named "Enclosure" plus n under a parent named
			// after the building; Single throws when none or several match.
			return UnityEngine.Object.FindObjectsOfType<Enclosure>().Single(e => e.name == "Enclosure" + n && e.transform.parent.name == building).Controller.Record;
		}

		private static int Wealth()
		{
			// Sums credits and the counts of all items, so a prize of either kind shows up as a
			// rise by its Count.
			return LocalPlayer.Instance.Record.Credits + LocalPlayer.Instance.Record.Items.Sum(i => i.Count);
		}

		private static List<string> Lines(string output, string start)
		{
			// Splits on '\n' only; the Trim also drops any '\r' and the indentation before the
			// ordinal prefix match.
			return output.Split('\n').Where(l => l.Trim().StartsWith(start, StringComparison.Ordinal)).ToList();
		}

		private static T Field<T>(object owner, string name)
		{
			return SceneObjects.Get<T>(owner, name);
		}
	}
}

using System;
using System.Collections.Generic;
using PetHotel.Events.Player;
using PetHotel.Events.World;
using PetHotel.GameLogic.Animals;
using PetHotel.GameLogic.Items;
using PetHotel.GameLogic.Missions;
using PetHotel.GameLogic.Quests.Records;
using PetHotel.GameLogic.World;
using PetHotel.GameLogic.World.Buildings;
using PetHotel.GameLogic.World.Buildings.Statemachine;

namespace PetHotel.GameLogic.Player
{
	/// <summary>
	/// The rules of play on a <see cref="PlayerRecord"/>. Each method changes the record and
	/// reports whether it did; saving, achievements, quest progress and the dialogs around a
	/// change are left to the subclass (<see cref="LocalPlayer"/>), which calls these after its
	/// own checks. Methods that change credits or upgrade a building send the events the displays
	/// follow.
	/// </summary>
	public abstract class AbstractPlayer : IPlayer
	{
		#region Variables
		/// <summary>The record.</summary>
		private PlayerRecord record;

		/// <summary>Set from the start of a day end until the next day has started, so a day is ended only once.</summary>
		private bool isCyclingDay;

		/// <summary>
		/// The missions that had served their last day when the day ended; they are finished when
		/// the next day starts.
		/// </summary>
		private List<MissionRecord> dueMissions = new List<MissionRecord>();
		#endregion


		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="PetHotel.GameLogic.Player.AbstractPlayer"/> class
		/// without a record.
		/// </summary>
		protected AbstractPlayer()
		{
		}
		#endregion


		#region Properties
		/// <summary>Gets the record. Setting a new record also forgets a day cycle of the previous one.</summary>
		public PlayerRecord Record
		{
			get { return this.record; }
			protected set
			{
				this.record = value;
				this.isCyclingDay = false;
				this.dueMissions.Clear();
			}
		}
		#endregion


		#region Methods
		#region Missions
		/// <summary>Accepts a mission at once and hands the outcome to the callback.</summary>
		/// <returns><c>true</c> if the mission was accepted.</returns>
		/// <param name="missionRecord">The mission.</param>
		/// <param name="callback">Receives the outcome; may be null.</param>
		public virtual bool TryAcceptMission(MissionRecord missionRecord, Action<MissionAcceptResult> callback)
		{
			MissionAcceptResult result = this.AcceptMission(missionRecord);

			if(callback != null)
			{
				callback(result);
			}

			return result == MissionAcceptResult.Success;
		}

		/// <summary>
		/// The player declined a mission: it is not added, and none of its animals stays in its
		/// enclosure, which remains free for a later mission.
		/// </summary>
		/// <param name="missionRecord">The mission.</param>
		public void DenyMission(MissionRecord missionRecord)
		{
			EnclosureRecord enclosure = missionRecord.Enclosure;

			if(enclosure && !this.Record.Missions.Contains(missionRecord))
			{
				missionRecord.ForEachAnimal((animalRecord) =>
				{
					if(ReferenceEquals(animalRecord.Enclosure, enclosure))
					{
						enclosure.RemoveAnimal(animalRecord);
					}
				});
			}
		}

		/// <summary>
		/// Adds a mission and moves its animals into its enclosure. The enclosure must be unlocked
		/// and empty. Spawning the animals is left to the caller.
		/// </summary>
		/// <returns><see cref="MissionAcceptResult.Success"/>, or why it was refused.</returns>
		/// <param name="missionRecord">The mission.</param>
		public virtual MissionAcceptResult AcceptMission(MissionRecord missionRecord)
		{
			if(!missionRecord || missionRecord.Animals.Count == 0 || !missionRecord.Enclosure)
			{
				return MissionAcceptResult.InvalidMission;
			}

			if(this.Record.Missions.Contains(missionRecord))
			{
				return MissionAcceptResult.AlreadyAccepted;
			}

			EnclosureRecord enclosure = missionRecord.Enclosure;

			if(!enclosure.IsUnlocked)
			{
				return MissionAcceptResult.EnclosureLocked;
			}

			if(!enclosure.IsEmpty)
			{
				return MissionAcceptResult.EnclosureOccupied;
			}

			this.Record.Missions.Add(missionRecord);

			if(missionRecord.Settings && missionRecord.Settings.Unique)
			{
				this.Record.AddPlayedMission(missionRecord.Settings);
			}

			missionRecord.ForEachAnimal((animalRecord) => { enclosure.AddAnimal(animalRecord); });

			return MissionAcceptResult.Success;
		}

		/// <summary>Finishes a mission at once and hands the outcome to the callback.</summary>
		/// <param name="missionRecord">The mission.</param>
		/// <param name="callback">Receives the outcome; may be null.</param>
		public virtual void TryFinishMission(MissionRecord missionRecord, Action<MissionFinishError> callback)
		{
			MissionFinishError error = this.FinishMission(missionRecord);

			if(callback != null)
			{
				callback(error);
			}
		}

		/// <summary>
		/// Pays the reward of a due mission, takes its animals out of the enclosure and removes it.
		/// The animals keep their controllers and the mission keeps its references, so the caller
		/// can still remove the spawned animals.
		/// </summary>
		/// <returns><see cref="MissionFinishError.None"/>, or why it cannot be finished.</returns>
		/// <param name="missionRecord">The mission.</param>
		public virtual MissionFinishError FinishMission(MissionRecord missionRecord)
		{
			if(!missionRecord || !this.Record.Missions.Contains(missionRecord))
			{
				return MissionFinishError.NotAccepted;
			}

			MissionFinishError error = missionRecord.CanFinish();

			if(error != MissionFinishError.None)
			{
				return error;
			}

			this.AddMissionReward(missionRecord);

			EnclosureRecord enclosure = missionRecord.Enclosure;

			if(enclosure)
			{
				missionRecord.ForEachAnimal((animalRecord) => { enclosure.RemoveAnimal(animalRecord); });
			}

			this.Record.Missions.Remove(missionRecord);

			return MissionFinishError.None;
		}

		/// <summary>Pays the reward of a mission.</summary>
		/// <param name="missionRecord">The mission.</param>
		public virtual void AddMissionReward(MissionRecord missionRecord)
		{
			this.AddCredits(missionRecord.GetReward());
		}
		#endregion


		#region Credits
		/// <summary>Adds credits; zero or less is ignored.</summary>
		/// <param name="credits">The credits.</param>
		public virtual void AddCredits(int credits)
		{
			if(credits <= 0)
			{
				return;
			}

			this.Record.Credits += credits;

			this.SendRecordEvent(PlayerRecordEvent.RecordChangeType.Credits);
		}

		/// <summary>Takes credits if the player can afford them.</summary>
		/// <returns><c>true</c> if they were taken.</returns>
		/// <param name="credits">The credits.</param>
		public virtual bool RemoveCredits(int credits)
		{
			if(credits < 0 || !this.CanAfford(credits))
			{
				return false;
			}

			this.Record.Credits -= credits;

			this.SendRecordEvent(PlayerRecordEvent.RecordChangeType.Credits);

			return true;
		}

		/// <summary>Gets whether the player has at least the given credits.</summary>
		/// <returns><c>true</c> if affordable.</returns>
		/// <param name="costs">The costs.</param>
		public bool CanAfford(int costs)
		{
			return this.Record.Credits >= costs;
		}
		#endregion


		#region Items
		/// <summary>
		/// Adds items to the inventory: coins become credits, other items join the stack of their
		/// item or start a new one.
		/// </summary>
		/// <returns><c>true</c> if something was added.</returns>
		/// <param name="itemRecord">The items.</param>
		public virtual bool AddItem(ItemRecord itemRecord)
		{
			if(itemRecord == null || itemRecord.Count <= 0)
			{
				return false;
			}

			ItemSettings itemSettings = itemRecord.ItemSettings;

			if(!itemSettings)
			{
				return false;
			}

			if(itemSettings.GetComponent<CoinComponent>())
			{
				this.AddCredits(itemRecord.Count);
				return true;
			}

			ItemRecord stack = this.FindItemStack(itemRecord.ItemSettingsId);

			if(stack != null)
			{
				stack.Count += itemRecord.Count;
			}
			else
			{
				// A copy, so the caller's record does not become part of the inventory.
				stack = new ItemRecord(itemSettings);
				stack.Count = itemRecord.Count;
				this.Record.Items.Add(stack);
			}

			return true;
		}

		/// <summary>Takes items from the inventory if there are enough of them; an emptied stack is removed.</summary>
		/// <returns><c>true</c> if they were taken.</returns>
		/// <param name="itemRecord">The item and count to take.</param>
		public virtual bool RemoveItem(ItemRecord itemRecord)
		{
			if(itemRecord == null || itemRecord.Count <= 0)
			{
				return false;
			}

			ItemRecord stack = this.FindItemStack(itemRecord.ItemSettingsId);

			if(stack == null || stack.Count < itemRecord.Count)
			{
				return false;
			}

			stack.Count -= itemRecord.Count;

			if(stack.Count == 0)
			{
				this.Record.Items.Remove(stack);
			}

			return true;
		}

		/// <summary>Gets how many of an item the inventory holds; a reference item counts its target.</summary>
		/// <returns>The number of items.</returns>
		/// <param name="item">The item.</param>
		public int GetNumberOfItems(ItemSettings item)
		{
			if(!item)
			{
				return 0;
			}

			// The same id an ItemRecord made from this item is stored under.
			string id = item.Type == ItemType.Reference && item.Reference ? item.Reference.Id : item.Id;
			ItemRecord stack = this.FindItemStack(id);

			return stack != null ? stack.Count : 0;
		}

		/// <summary>Finds the inventory stack of an item id.</summary>
		/// <returns>The stack, or null.</returns>
		/// <param name="itemSettingsId">The item id.</param>
		private ItemRecord FindItemStack(string itemSettingsId)
		{
			return this.Record.Items.Find((stack) => { return stack.ItemSettingsId == itemSettingsId; });
		}
		#endregion


		#region Collectibles
		/// <summary>Places a collectible in the player's world if there is room and its spawnpoint is free.</summary>
		/// <returns><c>true</c> if it was added.</returns>
		/// <param name="collectibleRecord">The collectible.</param>
		public virtual bool AddCollectible(CollectibleRecord collectibleRecord)
		{
			if(!collectibleRecord || !this.Record.CanAddCollectible || this.Record.Collectibles.Contains(collectibleRecord))
			{
				return false;
			}

			CollectibleRecord occupant;

			if(this.Record.TryGetCollectible(collectibleRecord.SpawnpointSettingsId, out occupant))
			{
				return false;
			}

			this.Record.Collectibles.Add(collectibleRecord);

			return true;
		}

		/// <summary>Removes a collectible from the player's world.</summary>
		/// <returns><c>true</c> if it was there.</returns>
		/// <param name="collectibleRecord">The collectible.</param>
		public virtual bool RemoveCollectible(CollectibleRecord collectibleRecord)
		{
			return this.Record.Collectibles.Remove(collectibleRecord);
		}

		/// <summary>Picks up a collectible: it leaves the world and its items go to the inventory.</summary>
		/// <returns><c>true</c> if it was collected.</returns>
		/// <param name="collectibleRecord">The collectible.</param>
		public virtual bool Collect(CollectibleRecord collectibleRecord)
		{
			if(!collectibleRecord || !this.Record.Collectibles.Contains(collectibleRecord))
			{
				return false;
			}

			this.RemoveCollectible(collectibleRecord);
			this.AddItem(collectibleRecord.ItemRecord);

			return true;
		}
		#endregion


		#region Care
		/// <summary>Fills the empty food bowl of an occupied enclosure with one of its food items.</summary>
		/// <returns><c>true</c> if the bowl was filled.</returns>
		/// <param name="enclosure">The enclosure.</param>
		public virtual bool GiveFood(EnclosureRecord enclosure)
		{
			if(!this.CanCare(enclosure) || enclosure.FoodBowlState != BowlState.Empty)
			{
				return false;
			}

			if(!this.TakeOne(enclosure.Settings.FoodItem))
			{
				return false;
			}

			enclosure.FoodBowlState = BowlState.Filled;

			return true;
		}

		/// <summary>Fills the empty water bowl of an occupied enclosure; water uses no item.</summary>
		/// <returns><c>true</c> if the bowl was filled.</returns>
		/// <param name="enclosure">The enclosure.</param>
		public virtual bool GiveWater(EnclosureRecord enclosure)
		{
			if(!this.CanCare(enclosure) || enclosure.WaterBowlState != BowlState.Empty)
			{
				return false;
			}

			enclosure.WaterBowlState = BowlState.Filled;

			return true;
		}

		/// <summary>Cleans a dirty enclosure.</summary>
		/// <returns><c>true</c> if it was dirty.</returns>
		/// <param name="enclosure">The enclosure.</param>
		public virtual bool CleanEnclosure(EnclosureRecord enclosure)
		{
			if(!enclosure || !enclosure.IsDirty)
			{
				return false;
			}

			enclosure.IsDirty = false;

			return true;
		}

		/// <summary>
		/// Gives an animal one treat of its enclosure, which raises its satisfaction by one. One
		/// treat per enclosure and day: the caller marks the enclosure after a success.
		/// </summary>
		/// <returns><c>true</c> if the treat was given.</returns>
		/// <param name="animalRecord">The animal.</param>
		public virtual bool GiveTreat(AnimalRecord animalRecord)
		{
			if(!animalRecord)
			{
				return false;
			}

			EnclosureRecord enclosure = animalRecord.Enclosure;

			if(!enclosure || enclosure.UsedTreat)
			{
				return false;
			}

			if(!this.TakeOne(enclosure.Settings.TreatItem))
			{
				return false;
			}

			animalRecord.Satisfaction += 1;

			return true;
		}

		/// <summary>Gets whether an enclosure can be cared for: unlocked and occupied.</summary>
		/// <returns><c>true</c> if it can.</returns>
		/// <param name="enclosure">The enclosure.</param>
		private bool CanCare(EnclosureRecord enclosure)
		{
			return enclosure && enclosure.IsUnlocked && !enclosure.IsEmpty;
		}

		/// <summary>Takes one of an item from the inventory.</summary>
		/// <returns><c>true</c> if there was one.</returns>
		/// <param name="item">The item.</param>
		private bool TakeOne(ItemSettings item)
		{
			if(!item)
			{
				return false;
			}

			ItemRecord one = new ItemRecord(item);
			one.Count = 1;

			return this.RemoveItem(one);
		}
		#endregion


		#region Buildings
		/// <summary>
		/// Buys an upgrade level of a building: takes its costs and unlocks the level at once. The
		/// building's state machine moves into the level on its next update.
		/// </summary>
		/// <returns><see cref="UpgradeError.NoError"/>, or why it failed.</returns>
		/// <param name="buildingRecord">The building.</param>
		/// <param name="state">The upgrade level.</param>
		public virtual UpgradeError UpgradeBuilding(BuildingRecord buildingRecord, UpgradeState state)
		{
			UpgradeError error = this.Record.CanUpgradeBuilding(buildingRecord, state);

			if(error != UpgradeError.NoError)
			{
				return error;
			}

			if(!this.RemoveCredits(state.Costs))
			{
				return UpgradeError.NotEnoughCredits;
			}

			UpgradeStateRecord stateRecord;

			if(buildingRecord.TryGetUpgradeStateRecord(state, out stateRecord))
			{
				stateRecord.Unlocked = true;
			}

			EventSystem.Instance.SendEvent<BuildingUpgradeEvent>((e) => { e.Building = buildingRecord; });

			return UpgradeError.NoError;
		}

		/// <summary>Unlocks every building sharing a type flag with the animal types.</summary>
		/// <param name="animalType">The animal types.</param>
		public virtual void UnlockBuildings(AnimalType animalType)
		{
			this.Record.UnlockBuildings(animalType);
		}
		#endregion


		#region Day Cycle
		/// <summary>
		/// Ends the day when every enclosure is clean and every occupied one has food and water;
		/// otherwise reports what is missing. While a day cycle runs, another is not started.
		/// </summary>
		/// <returns><see cref="CycleDayError.None"/>, or what is missing.</returns>
		public virtual CycleDayError TryCycleDay()
		{
			if(this.isCyclingDay)
			{
				return CycleDayError.None;
			}

			CycleDayError error = CycleDayError.None;

			this.Record.Buildings.ForEachEnclosure((enclosure) =>
			{
				if(enclosure.IsDirty)
				{
					error |= CycleDayError.EnclosureIsDirty;
				}

				if(!enclosure.IsEmpty && enclosure.FoodBowlState == BowlState.Empty)
				{
					error |= CycleDayError.AnimalNeedsFood;
				}

				if(!enclosure.IsEmpty && enclosure.WaterBowlState == BowlState.Empty)
				{
					error |= CycleDayError.AnimalNeedsWater;
				}
			});

			if(error == CycleDayError.None)
			{
				this.isCyclingDay = true;

				this.EndDayInternal();
			}

			return error;
		}

		/// <summary>
		/// The night: animals that got neither a treat nor petting lose one satisfaction, missions
		/// that served their last day are set aside to be finished, every mission and building
		/// moves on a day, the day counter rises, bowls are emptied and occupied enclosures get
		/// dirty. Then the next day starts.
		/// </summary>
		protected virtual void EndDayInternal()
		{
			PlayerRecord playerRecord = this.Record;

			playerRecord.Buildings.ForEachEnclosure((enclosure) =>
			{
				if(!enclosure.IsEmpty && !enclosure.UsedTreat && !enclosure.PetAnimal)
				{
					enclosure.ForEachAnimal((animalRecord) => { animalRecord.Satisfaction -= 1; });
				}
			});

			this.dueMissions.Clear();

			playerRecord.Missions.ForEachMission((missionRecord) =>
			{
				if(missionRecord.CanFinish() == MissionFinishError.None)
				{
					this.dueMissions.Add(missionRecord);
				}

				missionRecord.OnDayCycled();
			});

			BuildingManager.OnDayCycled();

			playerRecord.Days++;
			this.SendRecordEvent(PlayerRecordEvent.RecordChangeType.Days);

			playerRecord.Buildings.ForEachEnclosure((enclosure) =>
			{
				enclosure.FoodBowlState = BowlState.Empty;
				enclosure.WaterBowlState = BowlState.Empty;
				enclosure.UsedTreat = false;
				enclosure.PetAnimal = false;

				if(!enclosure.IsEmpty)
				{
					enclosure.IsDirty = true;
				}
			});

			this.StartDayInternal();
		}

		/// <summary>
		/// The morning: the missions set aside at night are finished one after the other, then
		/// missions are offered for the free enclosures.
		/// </summary>
		protected virtual void StartDayInternal()
		{
			List<MissionRecord> missions = new List<MissionRecord>(this.dueMissions);
			this.dueMissions.Clear();
			this.isCyclingDay = false;

			MissionManager.Instance.StartDay(this, missions);
		}
		#endregion


		#region Quests
		/// <summary>Adds a quest to the player's quests, marked as new; a quest already active is refused.</summary>
		/// <returns><c>true</c> if it was added.</returns>
		/// <param name="questRecord">The quest.</param>
		public virtual bool AcceptQuest(QuestRecord questRecord)
		{
			if(!questRecord || !questRecord.Settings || this.Record.Quests.Contains(questRecord))
			{
				return false;
			}

			if(this.Record.Quests.FindFirst((q) => { return q.Settings == questRecord.Settings; }) != null)
			{
				return false;
			}

			questRecord.IsNew = true;
			this.Record.Quests.Add(questRecord);

			return true;
		}

		/// <summary>Pays the reward of a quest, once.</summary>
		/// <param name="record">The quest.</param>
		public virtual void AddQuestReward(QuestRecord record)
		{
			if(!record || record.IsRewarded)
			{
				return;
			}

			record.IsRewarded = true;

			this.AddCredits(record.Settings.RewardCredits);
		}

		/// <summary>Marks a quest whose goals are all reached as succeeded.</summary>
		/// <param name="questRecord">The quest.</param>
		public virtual void OnQuestSucceeded(QuestRecord questRecord)
		{
			questRecord.IsSucceeded = true;
		}

		/// <summary>
		/// Claims a succeeded quest: pays its reward if that has not happened yet and removes it.
		/// Its controller stays set, so the caller can unregister it.
		/// </summary>
		/// <returns><c>true</c> if it was finished.</returns>
		/// <param name="questRecord">The quest.</param>
		public virtual bool FinishQuest(QuestRecord questRecord)
		{
			if(!questRecord || !questRecord.IsSucceeded || !this.Record.Quests.Contains(questRecord))
			{
				return false;
			}

			this.AddQuestReward(questRecord);

			this.Record.Quests.Remove(questRecord);
			this.Record.AddFinishedQuest(questRecord.Settings);

			return true;
		}
		#endregion


		/// <summary>Tells the displays that the record's credits or day changed.</summary>
		/// <param name="type">What changed.</param>
		private void SendRecordEvent(PlayerRecordEvent.RecordChangeType type)
		{
			EventSystem.Instance.SendEvent<PlayerRecordEvent>((e) =>
			{
				e.Player = this;
				e.Type = type;
			});
		}
		#endregion
	}
}

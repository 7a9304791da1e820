using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using elbeRo.Database;
using elbeRo.Serialization;
using PetHotel.Database;
using PetHotel.GameLogic.Agent;
using PetHotel.GameLogic.Animals;
using PetHotel.GameLogic.Items;
using PetHotel.GameLogic.Missions;
using PetHotel.GameLogic.Quests;
using PetHotel.GameLogic.World;
using PetHotel.GameLogic.World.Buildings;
using PetHotel.GameLogic.World.Buildings.Statemachine;

namespace PetHotel.GameLogic.Player
{
	/// <summary>
	/// Everything that is saved of a player: credits, days, inventory, collectibles, buildings
	/// with their enclosures and animals, missions and quests.
	/// </summary>
	[Serializable]
	[DataContract]
	public sealed class PlayerRecord : SerializedUnique
	{
		#region Variables
		/// <summary>The player's name.</summary>
		[DataMember]
		private string name;

		/// <summary>The player's gender.</summary>
		[DataMember]
		private Gender gender;

		/// <summary>The credits.</summary>
		[DataMember]
		private int credits;

		/// <summary>The current day, starting at 1.</summary>
		[DataMember]
		private int days = 1;

		/// <summary>The local time from which the next daily spin is allowed.</summary>
		[DataMember]
		private DateTime nextSpinTime;

		/// <summary>The local time at which the next collectible spawns.</summary>
		[DataMember]
		private DateTime nextCollectibleSpawn;

		/// <summary>The buildings.</summary>
		[DataMember]
		private BuildingRecordCollection buildings = new BuildingRecordCollection();

		/// <summary>The accepted missions.</summary>
		[DataMember]
		private MissionRecordCollection missions = new MissionRecordCollection();

		/// <summary>The active quests.</summary>
		[DataMember]
		private QuestRecordCollection quests = new QuestRecordCollection();

		/// <summary>The item stacks of the inventory, one per item id.</summary>
		[DataMember]
		private List<ItemRecord> items = new List<ItemRecord>();

		/// <summary>The collectibles lying in the world.</summary>
		[DataMember]
		private List<CollectibleRecord> collectibles = new List<CollectibleRecord>();

		/// <summary>The unlock state of animals whose state differs from, or was set over, their asset default.</summary>
		[DataMember]
		private List<AnimalSettingsRecord> animals = new List<AnimalSettingsRecord>();

		/// <summary>The saved form of <see cref="NewAnimalTypes"/>.</summary>
		[DataMember]
		private List<AnimalType> newAnimalTypes = new List<AnimalType>();

		/// <summary>The ids of the unique missions that were accepted once.</summary>
		[DataMember]
		private List<string> playedMissions = new List<string>();

		/// <summary>The ids of the quests that were finished.</summary>
		[DataMember]
		private List<string> finishedQuests = new List<string>();

		/// <summary>The animal types unlocked since the HUD last looked; filled from <see cref="newAnimalTypes"/>.</summary>
		[NonSerialized]
		private Queue<AnimalType> newAnimalTypesQueue = new Queue<AnimalType>();
		#endregion


		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="PetHotel.GameLogic.Player.PlayerRecord"/> class:
		/// a new game on day 1 with the spin available at once.
		/// </summary>
		/// <param name="name">The player's name.</param>
		/// <param name="gender">The player's gender.</param>
		/// <param name="credits">The starting credits.</param>
		public PlayerRecord(string name, Gender gender, int credits)
		{
			this.name = name;
			this.gender = gender;
			this.credits = credits;
			this.nextSpinTime = DateTime.Now;
			this.nextCollectibleSpawn = DateTime.Now;
		}
		#endregion


		#region Properties
		/// <summary>Gets or sets the player this record belongs to; not saved and not cloned.</summary>
		[IgnoreDataMember]
		public IPlayer Player { get; set; }

		/// <summary>Gets the credits; they change only through the player, which reports each change.</summary>
		[IgnoreDataMember]
		public int Credits
		{
			get { return this.credits; }
			internal set { this.credits = value; }
		}

		/// <summary>Gets the current day, starting at 1.</summary>
		[IgnoreDataMember]
		public int Days
		{
			get { return this.days; }
			internal set { this.days = value; }
		}

		/// <summary>Gets or sets the local time from which the next daily spin is allowed.</summary>
		[IgnoreDataMember]
		public DateTime NextSpinTime
		{
			get { return this.nextSpinTime; }
			set { this.nextSpinTime = value; }
		}

		/// <summary>Gets or sets the local time at which the next collectible spawns.</summary>
		[IgnoreDataMember]
		public DateTime NextCollectibleSpawn
		{
			get { return this.nextCollectibleSpawn; }
			set { this.nextCollectibleSpawn = value; }
		}

		/// <summary>Gets the buildings.</summary>
		[IgnoreDataMember]
		public BuildingRecordCollection Buildings
		{
			get { return this.buildings; }
		}

		/// <summary>Gets the accepted missions.</summary>
		[IgnoreDataMember]
		public MissionRecordCollection Missions
		{
			get { return this.missions; }
		}

		/// <summary>Gets the active quests.</summary>
		[IgnoreDataMember]
		public QuestRecordCollection Quests
		{
			get { return this.quests; }
		}

		/// <summary>Gets the item stacks of the inventory.</summary>
		[IgnoreDataMember]
		public List<ItemRecord> Items
		{
			get { return this.items; }
		}

		/// <summary>Gets the collectibles lying in the world.</summary>
		[IgnoreDataMember]
		public IList<CollectibleRecord> Collectibles
		{
			get { return this.collectibles; }
		}

		/// <summary>Gets a value indicating whether another collectible may be placed in the world.</summary>
		[IgnoreDataMember]
		public bool CanAddCollectible
		{
			get { return this.collectibles.Count < GameSettings.MaxCollectiblesSpawn; }
		}

		/// <summary>Gets the animal types of all unlocked buildings.</summary>
		[IgnoreDataMember]
		public AnimalType UnlockedAnimalTypes
		{
			get
			{
				AnimalType result = 0;

				this.buildings.ForEachBuilding((building) =>
				{
					if(building.IsUnlocked && building.Settings)
					{
						result |= building.Settings.AnimalType;
					}
				});

				return result;
			}
		}

		/// <summary>
		/// Gets the animal types of the buildings unlocked since the HUD last took them, in unlock
		/// order. It is saved with the record, so unlocks made before the game runs are kept.
		/// </summary>
		[IgnoreDataMember]
		public Queue<AnimalType> NewAnimalTypes
		{
			get { return this.newAnimalTypesQueue; }
		}
		#endregion


		#region Methods
		/// <summary>
		/// Creates a deep copy through the serializer; every reference inside the copy points into
		/// the copy. The player link is not copied.
		/// </summary>
		/// <returns>The copy.</returns>
		public PlayerRecord Clone()
		{
			DataContractSerializer serializer = new DataContractSerializer(typeof(PlayerRecord));

			using(MemoryStream stream = new MemoryStream())
			{
				serializer.WriteObject(stream, this);
				stream.Position = 0;

				return (PlayerRecord)serializer.ReadObject(stream);
			}
		}

		/// <summary>
		/// Finds a collectible by the id of the spawnpoint it occupies. Collectibles placed by
		/// position have no spawnpoint id and are never found.
		/// </summary>
		/// <returns><c>true</c> if found.</returns>
		/// <param name="spawnpointGuid">The spawnpoint id.</param>
		/// <param name="collectibleRecord">The collectible, or null.</param>
		public bool TryGetCollectible(string spawnpointGuid, out CollectibleRecord collectibleRecord)
		{
			collectibleRecord = null;

			if(string.IsNullOrEmpty(spawnpointGuid))
			{
				return false;
			}

			for(int i = 0; i < this.collectibles.Count; i++)
			{
				if(this.collectibles[i].SpawnpointSettingsId == spawnpointGuid)
				{
					collectibleRecord = this.collectibles[i];
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Unlocks every building sharing a type flag with <paramref name="animalType"/>, and the
		/// animals of those types. Works on a record that is not loaded into the scene. Each
		/// building that was locked queues its own animal type in <see cref="NewAnimalTypes"/>.
		/// </summary>
		/// <param name="animalType">The animal types.</param>
		public void UnlockBuildings(AnimalType animalType)
		{
			List<BuildingSettings> matches = new List<BuildingSettings>();
			BuildingDatabase.FindAll(matches, (settings) => { return settings && (settings.AnimalType & animalType) != 0; });

			for(int i = 0; i < matches.Count; i++)
			{
				BuildingRecord buildingRecord = this.buildings.LoadOrCreateRecord(matches[i]);

				if(buildingRecord && !buildingRecord.IsUnlocked)
				{
					buildingRecord.IsUnlocked = true;
					this.newAnimalTypesQueue.Enqueue(matches[i].AnimalType);
				}
			}

			AbstractDatabase<AnimalSettings> animalDatabase;
			if(Data.TryGetDatabase(out animalDatabase))
			{
				List<AnimalSettings> animalMatches = animalDatabase.FindAll((settings) => { return settings && (settings.Type & animalType) != 0; });

				for(int i = 0; i < animalMatches.Count; i++)
				{
					this.LoadOrCreateAnimalSettingsRecord(animalMatches[i]).Unlocked = true;
				}
			}
		}

		/// <summary>
		/// Gets whether an animal may be given to missions: its unlock record, or the asset's
		/// default when it has none.
		/// </summary>
		/// <returns><c>true</c> if the animal is unlocked.</returns>
		/// <param name="animalSettings">The animal.</param>
		public bool IsAnimalUnlocked(AnimalSettings animalSettings)
		{
			AnimalSettingsRecord animalRecord = this.animals.Find((r) => { return r.Settings == animalSettings; });

			return animalRecord != null ? animalRecord.Unlocked : animalSettings.Unlocked;
		}

		/// <summary>Checks whether the player could buy an upgrade level of a building now.</summary>
		/// <returns><see cref="UpgradeError.NoError"/>, or why the upgrade is not possible.</returns>
		/// <param name="buildingRecord">The building.</param>
		/// <param name="state">The upgrade level.</param>
		public UpgradeError CanUpgradeBuilding(BuildingRecord buildingRecord, UpgradeState state)
		{
			if(!buildingRecord || !state)
			{
				return UpgradeError.InvalidArguments;
			}

			if(!buildingRecord.IsUnlocked)
			{
				return UpgradeError.BuildingLocked;
			}

			if(buildingRecord.IsUpgradeUnlocked(state))
			{
				return UpgradeError.AlreadyUnlocked;
			}

			if(!buildingRecord.CanBeUpgraded(state))
			{
				return UpgradeError.PreviousLevelLocked;
			}

			if(this.credits < state.Costs)
			{
				return UpgradeError.NotEnoughCredits;
			}

			return UpgradeError.NoError;
		}

		/// <summary>Gets whether some active quest was not looked at yet.</summary>
		/// <returns><c>true</c> if there are new quests.</returns>
		public bool HasNewQuests()
		{
			return this.quests.FindFirst((q) => { return q.IsNew && !q.IsSucceeded; }) != null;
		}

		/// <summary>Gets whether some quest reached its goals and waits for its reward to be claimed.</summary>
		/// <returns><c>true</c> if there are succeeded quests.</returns>
		public bool HasSucceededQuests()
		{
			return this.quests.FindFirst((q) => { return q.IsSucceeded; }) != null;
		}

		/// <summary>Gets whether a unique mission was accepted once.</summary>
		/// <returns><c>true</c> if it was played.</returns>
		/// <param name="missionSettings">The mission.</param>
		public bool HasPlayedMission(MissionSettings missionSettings)
		{
			return this.playedMissions.Contains(missionSettings.Id);
		}

		/// <summary>Remembers that a mission was accepted.</summary>
		/// <param name="missionSettings">The mission.</param>
		public void AddPlayedMission(MissionSettings missionSettings)
		{
			if(!this.playedMissions.Contains(missionSettings.Id))
			{
				this.playedMissions.Add(missionSettings.Id);
			}
		}

		/// <summary>Gets whether a quest was finished once.</summary>
		/// <returns><c>true</c> if it was finished.</returns>
		/// <param name="questSettings">The quest.</param>
		public bool HasFinishedQuest(QuestSettings questSettings)
		{
			return this.finishedQuests.Contains(questSettings.Id);
		}

		/// <summary>Remembers that a quest was finished.</summary>
		/// <param name="questSettings">The quest.</param>
		public void AddFinishedQuest(QuestSettings questSettings)
		{
			if(!this.finishedQuests.Contains(questSettings.Id))
			{
				this.finishedQuests.Add(questSettings.Id);
			}
		}

		/// <summary>Finds the unlock record of an animal or adds one with the asset's default.</summary>
		/// <returns>The record.</returns>
		/// <param name="animalSettings">The animal.</param>
		private AnimalSettingsRecord LoadOrCreateAnimalSettingsRecord(AnimalSettings animalSettings)
		{
			AnimalSettingsRecord animalRecord = this.animals.Find((r) => { return r.Settings == animalSettings; });

			if(animalRecord == null)
			{
				animalRecord = new AnimalSettingsRecord(animalSettings);
				this.animals.Add(animalRecord);
			}

			return animalRecord;
		}

		/// <summary>Writes the queue of new animal types into its saved form.</summary>
		/// <param name="context">The streaming context.</param>
		[OnSerializing]
		private void OnSerializing(StreamingContext context)
		{
			this.newAnimalTypes = new List<AnimalType>(this.newAnimalTypesQueue);
		}

		/// <summary>
		/// Opens the scope in which the record references read with this record (a mission's
		/// enclosure and animals) are collected.
		/// </summary>
		/// <param name="context">The streaming context.</param>
		[OnDeserializing]
		private void OnDeserializing(StreamingContext context)
		{
			RecordRefScope.Begin();
		}

		/// <summary>
		/// Resolves the record references read with this record against its own objects, so a
		/// loaded or cloned record links only to itself; then repairs what the serializer leaves
		/// out (constructors and initializers do not run) and rebuilds the queue of new animal types.
		/// </summary>
		/// <param name="context">The streaming context.</param>
		[OnDeserialized]
		private void OnDeserialized(StreamingContext context)
		{
			RecordRefScope.End();

			if(this.buildings == null) this.buildings = new BuildingRecordCollection();
			if(this.missions == null) this.missions = new MissionRecordCollection();
			if(this.quests == null) this.quests = new QuestRecordCollection();
			if(this.items == null) this.items = new List<ItemRecord>();
			if(this.collectibles == null) this.collectibles = new List<CollectibleRecord>();
			if(this.animals == null) this.animals = new List<AnimalSettingsRecord>();
			if(this.newAnimalTypes == null) this.newAnimalTypes = new List<AnimalType>();
			if(this.playedMissions == null) this.playedMissions = new List<string>();
			if(this.finishedQuests == null) this.finishedQuests = new List<string>();
			if(this.days < 1) this.days = 1;

			// A default time would make the collectible catch-up loop run from year 1.
			if(this.nextCollectibleSpawn == default(DateTime))
			{
				this.nextCollectibleSpawn = DateTime.Now;
			}

			this.newAnimalTypesQueue = new Queue<AnimalType>(this.newAnimalTypes);
		}
		#endregion
	}
}

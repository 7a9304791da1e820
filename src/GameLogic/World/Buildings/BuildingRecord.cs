using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using elbeRo.Database;
using elbeRo.Graphs;
using elbeRo.Serialization;
using elbeRo.Statemachine;
using PetHotel.GameLogic.World.Buildings.Statemachine;
using UnityEngine;

namespace PetHotel.GameLogic.World.Buildings
{
	/// <summary>
	/// The saved state of one building: locked or not, the state its statemachine was in, the
	/// statemachine's parameters, the records of its upgrade states (levels) and its enclosures.
	/// </summary>
	[Serializable]
	[DataContract]
	public sealed class BuildingRecord : SerializedUnique
	{
		#region Variables
		/// <summary>The id of the building settings.</summary>
		[SerializeField]
		[DataMember]
		private string buildingSettingsId = IdAsset.InvalidId;

		/// <summary>Unlocked or not.</summary>
		[SerializeField]
		[DataMember]
		private bool isUnlocked;

		/// <summary>The GuidHash of the state the statemachine was in; 0 when none was saved.</summary>
		[SerializeField]
		[DataMember]
		private int currentStateUniqueHash;

		/// <summary>The statemachine's parameters; the live store while the building runs.</summary>
		[DataMember]
		private ParameterStore parameters = new ParameterStore();

		/// <summary>
		/// One record per upgrade state of the statemachine, keyed by the hash of the state's name
		/// (GraphUtilities.StringToHash(UniqueName)), as IsUpgradeStateUnlocked looks them up.
		/// </summary>
		[SerializeField]
		[DataMember]
		private List<UpgradeStateRecord> upgradeStateRecords = new List<UpgradeStateRecord>();

		/// <summary>The enclosures.</summary>
		[SerializeField]
		[DataMember]
		private List<EnclosureRecord> enclosures = new List<EnclosureRecord>();

		/// <summary>The settings, once resolved.</summary>
		[NonSerialized]
		[IgnoreDataMember]
		private BuildingSettings cachedSettings;
		#endregion


		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="BuildingRecord"/> class, unlocked as the
		/// settings start, with a record for every upgrade state.
		/// </summary>
		/// <param name="settings">The building settings.</param>
		public BuildingRecord(BuildingSettings settings)
		{
			this.cachedSettings = settings;
			this.buildingSettingsId = settings.Id;
			this.isUnlocked = settings.Unlocked;

			this.CreateUpgradeStateRecords();
		}
		#endregion


		#region Properties
		/// <summary>Gets the settings id.</summary>
		[IgnoreDataMember]
		public string SettingsId
		{
			get { return this.buildingSettingsId; }
		}

		/// <summary>Gets the settings; after a load they are looked up by id in the building database.</summary>
		[IgnoreDataMember]
		public BuildingSettings Settings
		{
			get
			{
				if (!this.cachedSettings)
				{
					Data.TryGetAsset(this.buildingSettingsId, out this.cachedSettings);
				}
				return this.cachedSettings;
			}
		}

		/// <summary>Gets or sets the controller; set and cleared by the BuildingController.</summary>
		[IgnoreDataMember]
		public BuildingController Controller { get; set; }

		/// <summary>Gets or sets whether the building is unlocked.</summary>
		[IgnoreDataMember]
		public bool IsUnlocked
		{
			get { return this.isUnlocked; }
			set { this.isUnlocked = value; }
		}

		/// <summary>Gets whether one of the enclosures is dirty.</summary>
		[IgnoreDataMember]
		public bool IsDirty
		{
			get { return this.FindFirst(e => e.IsDirty) != null; }
		}

		/// <summary>Gets the saved state (the GuidHash that SerializedStatemachine.FindNode takes), or 0.</summary>
		[IgnoreDataMember]
		public int CurrentStateUniqueHash
		{
			get { return this.currentStateUniqueHash; }
		}

		/// <summary>Gets the parameter store that the building's statemachine reads and writes.</summary>
		[IgnoreDataMember]
		public ParameterStore Parameters
		{
			get { return this.parameters; }
		}
		#endregion


		#region Methods
		/// <summary>Saves the state the runtime is in; null saves "none".</summary>
		/// <param name="state">The state.</param>
		public void SetState(BuildingState state)
		{
			this.currentStateUniqueHash = state ? state.GuidHash : 0;
		}

		/// <summary>Gets the runtime of the building, or null while the building is not in the scene.</summary>
		/// <returns>The runtime.</returns>
		public BuildingRuntime GetRuntime()
		{
			return this.Controller ? this.Controller.Runtime : null;
		}

		/// <summary>Gets the settings the runtime runs on, or the settings when there is no runtime.</summary>
		/// <returns>The settings.</returns>
		public BuildingSettings GetRuntimeSettings()
		{
			BuildingRuntime runtime = this.GetRuntime();
			return runtime ? runtime.BuildingInstance : this.Settings;
		}

		/// <summary>Finds the first enclosure that matches.</summary>
		/// <param name="predicate">The test.</param>
		/// <returns>The enclosure, or null.</returns>
		public EnclosureRecord FindFirst(Predicate<EnclosureRecord> predicate)
		{
			for (int i = 0; i < this.enclosures.Count; i++)
			{
				if (predicate(this.enclosures[i]))
				{
					return this.enclosures[i];
				}
			}

			return null;
		}

		/// <summary>Runs the callback for every enclosure, on a snapshot.</summary>
		/// <param name="callback">The callback.</param>
		public void ForEachEnclosure(Action<EnclosureRecord> callback)
		{
			EnclosureRecord[] snapshot = this.enclosures.ToArray();
			for (int i = 0; i < snapshot.Length; i++)
			{
				callback(snapshot[i]);
			}
		}

		/// <summary>Finds the record of an enclosure by its settings, or creates it; links it to this building.</summary>
		/// <param name="settings">The enclosure settings.</param>
		/// <returns>The enclosure record; null for null settings.</returns>
		public EnclosureRecord LoadOrCreateEnclosure(EnclosureSettings settings)
		{
			if (!settings)
			{
				return null;
			}

			EnclosureRecord record = this.FindFirst(e => e.SettingsId == settings.Id);
			if (record == null)
			{
				record = new EnclosureRecord(settings);
				this.enclosures.Add(record);
			}

			record.Building = this;
			record.BindSettings(settings);
			return record;
		}

		/// <summary>
		/// Finds the record of an upgrade state by the hash of the state's name. Records of upgrade states
		/// added to the settings after the game was saved are created first.
		/// </summary>
		/// <param name="hash">The hash of the upgrade state's name.</param>
		/// <param name="record">The record, or null.</param>
		/// <returns>true if found.</returns>
		public bool TryGetUpgradeStateRecord(int hash, out UpgradeStateRecord record)
		{
			record = this.upgradeStateRecords.Find(r => r.UniqueHash == hash);
			if (record == null)
			{
				this.CreateUpgradeStateRecords();
				record = this.upgradeStateRecords.Find(r => r.UniqueHash == hash);
			}

			return record != null;
		}

		/// <summary>Finds the record of an upgrade state; one is created if the state has none yet.</summary>
		/// <param name="state">The upgrade state.</param>
		/// <param name="record">The record, or null for a null state.</param>
		/// <returns>true unless the state is null.</returns>
		public bool TryGetUpgradeStateRecord(UpgradeState state, out UpgradeStateRecord record)
		{
			record = null;
			if (!state)
			{
				return false;
			}

			int hash = GraphUtilities.StringToHash(state.UniqueName);
			if (!this.TryGetUpgradeStateRecord(hash, out record))
			{
				record = new UpgradeStateRecord(hash, state.Unlocked);
				this.upgradeStateRecords.Add(record);
			}

			return true;
		}

		/// <summary>Gets whether an upgrade state is unlocked.</summary>
		/// <param name="state">The upgrade state.</param>
		/// <returns>true if its record is unlocked.</returns>
		public bool IsUpgradeUnlocked(UpgradeState state)
		{
			UpgradeStateRecord record;
			return this.TryGetUpgradeStateRecord(state, out record) && record.Unlocked;
		}

		/// <summary>
		/// Gets whether an upgrade state can be bought now (credits aside): the building is unlocked,
		/// the state is not, and the level before it (the nearest other upgrade state upwards in the
		/// graph, as the upgrade dialog finds it) is.
		/// </summary>
		/// <param name="state">The upgrade state.</param>
		/// <returns>true if it can be upgraded.</returns>
		public bool CanBeUpgraded(UpgradeState state)
		{
			if (!state || !this.IsUnlocked || this.IsUpgradeUnlocked(state))
			{
				return false;
			}

			UpgradeState previous = this.GetPreviousLevel(state);
			return previous && this.IsUpgradeUnlocked(previous);
		}

		/// <summary>
		/// Gets the upgrade state of the level before a state: the nearest other upgrade state
		/// upwards in the graph.
		/// </summary>
		/// <param name="state">The upgrade state.</param>
		/// <returns>The previous level, or null.</returns>
		private UpgradeState GetPreviousLevel(UpgradeState state)
		{
			BuildingSettings settings = this.GetRuntimeSettings();
			if (!settings || !state)
			{
				return null;
			}

			return settings.BreadthFirstBottomUp(state, s => s is UpgradeState && (UpgradeState)s != state) as UpgradeState;
		}

		/// <summary>Gets the current level: the highest level among the unlocked upgrade states, or 0.</summary>
		/// <returns>The level.</returns>
		public int GetCurrentLevel()
		{
			int level = 0;
			List<UpgradeState> states = this.GetUpgradeStates();
			for (int i = 0; i < states.Count; i++)
			{
				if (states[i].Level > level && this.IsUpgradeUnlocked(states[i]))
				{
					level = states[i].Level;
				}
			}

			return level;
		}

		/// <summary>Gets the first upgrade state of a level.</summary>
		/// <param name="level">The level.</param>
		/// <param name="includeLocked">false to only return an unlocked state.</param>
		/// <returns>The state, or null.</returns>
		public UpgradeState GetUpgradeState(int level, bool includeLocked)
		{
			List<UpgradeState> states = this.GetUpgradeStates();
			for (int i = 0; i < states.Count; i++)
			{
				if (states[i].Level == level && (includeLocked || this.IsUpgradeUnlocked(states[i])))
				{
					return states[i];
				}
			}

			return null;
		}

		/// <summary>
		/// Gets a copy of the upgrade states of the statemachine the runtime runs, else of the
		/// settings.
		/// </summary>
		/// <returns>The upgrade states; empty without settings.</returns>
		private List<UpgradeState> GetUpgradeStates()
		{
			BuildingSettings settings = this.GetRuntimeSettings();
			BuildingStatemachine statemachine = settings ? settings.Statemachine as BuildingStatemachine : null;
			return statemachine ? new List<UpgradeState>(statemachine.UpgradeStates) : new List<UpgradeState>();
		}

		/// <summary>
		/// Creates the records of the upgrade states that have none, each unlocked as its state
		/// starts.
		/// </summary>
		private void CreateUpgradeStateRecords()
		{
			List<UpgradeState> states = this.GetUpgradeStates();
			for (int i = 0; i < states.Count; i++)
			{
				int hash = GraphUtilities.StringToHash(states[i].UniqueName);
				if (!this.upgradeStateRecords.Exists(r => r.UniqueHash == hash))
				{
					this.upgradeStateRecords.Add(new UpgradeStateRecord(hash, states[i].Unlocked));
				}
			}
		}

		/// <summary>Repairs what the DataContract serializer leaves null and links the enclosures back.</summary>
		[OnDeserialized]
		private void OnDeserialized(StreamingContext context)
		{
			if (this.parameters == null)
			{
				this.parameters = new ParameterStore();
			}

			if (this.upgradeStateRecords == null)
			{
				this.upgradeStateRecords = new List<UpgradeStateRecord>();
			}

			if (this.enclosures == null)
			{
				this.enclosures = new List<EnclosureRecord>();
			}

			this.upgradeStateRecords.RemoveAll(r => r == null);
			this.enclosures.RemoveAll(e => e == null);

			for (int i = 0; i < this.enclosures.Count; i++)
			{
				this.enclosures[i].Building = this;
			}
		}
		#endregion
	}
}

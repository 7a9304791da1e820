using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using elbeRo.Serialization;
using PetHotel.Database;
using PetHotel.GameLogic.Animals;
using UnityEngine;

namespace PetHotel.GameLogic.World.Buildings
{
	/// <summary>
	/// The saved state of one enclosure: lock, cleanliness, bowls, the day's care flags, the animals
	/// staying in it and its interactable objects. It lives in its building record.
	/// </summary>
	[Serializable]
	[DataContract]
	public sealed class EnclosureRecord : SerializedUnique
	{
		#region Variables
		/// <summary>The id of the enclosure settings.</summary>
		[SerializeField]
		[DataMember]
		private string enclosureSettingsId;

		/// <summary>Unlocked or not.</summary>
		[SerializeField]
		[DataMember]
		private bool isUnlocked;

		/// <summary>Dirty or not.</summary>
		[SerializeField]
		[DataMember]
		private bool isDirty;

		/// <summary>The food bowl.</summary>
		[SerializeField]
		[DataMember]
		private BowlState foodBowlState = BowlState.Empty;

		/// <summary>The water bowl.</summary>
		[SerializeField]
		[DataMember]
		private BowlState waterBowlState = BowlState.Empty;

		/// <summary>A treat was given today.</summary>
		[SerializeField]
		[DataMember]
		private bool usedTreat;

		/// <summary>A pet was asked for and not yet handled.</summary>
		[SerializeField]
		[DataMember]
		private bool petAnimal;

		/// <summary>The animals staying in the enclosure; this record owns them.</summary>
		[SerializeField]
		[DataMember]
		private List<AnimalRecord> animals = new List<AnimalRecord>();

		/// <summary>The interactable objects of the enclosure.</summary>
		[SerializeField]
		[DataMember]
		private List<InteractableObjectRecord> interactableObjects = new List<InteractableObjectRecord>();

		/// <summary>The settings, once known.</summary>
		[NonSerialized]
		[IgnoreDataMember]
		private EnclosureSettings cachedSettings;
		#endregion


		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="EnclosureRecord"/> class: unlocked as the
		/// settings say, clean, both bowls empty, no animals.
		/// </summary>
		/// <param name="settings">The enclosure settings.</param>
		public EnclosureRecord(EnclosureSettings settings)
		{
			this.cachedSettings = settings;
			this.enclosureSettingsId = settings.Id;
			this.isUnlocked = settings.Unlocked;
		}
		#endregion


		#region Properties
		/// <summary>Gets the settings id.</summary>
		[IgnoreDataMember]
		public string SettingsId
		{
			get { return this.enclosureSettingsId; }
		}

		/// <summary>
		/// Gets the settings. After a load they are found again among the enclosures of the
		/// building's settings.
		/// </summary>
		[IgnoreDataMember]
		public EnclosureSettings Settings
		{
			get
			{
				if (!this.cachedSettings && this.Building && this.Building.Settings)
				{
					this.cachedSettings = this.Building.Settings.FindEnclosure(this.enclosureSettingsId);
				}
				return this.cachedSettings;
			}
		}

		/// <summary>Gets or sets the building the enclosure belongs to.</summary>
		[IgnoreDataMember]
		public BuildingRecord Building { get; set; }

		/// <summary>Gets or sets the controller; set and cleared by the EnclosureController.</summary>
		[IgnoreDataMember]
		public EnclosureController Controller { get; set; }

		/// <summary>Gets or sets whether the enclosure is unlocked. A change shows on the enclosure at once.</summary>
		[IgnoreDataMember]
		public bool IsUnlocked
		{
			get { return this.isUnlocked; }
			set
			{
				this.isUnlocked = value;
				this.UpdateController();
			}
		}

		/// <summary>Gets or sets whether the enclosure is dirty.</summary>
		[IgnoreDataMember]
		public bool IsDirty
		{
			get { return this.isDirty; }
			set { this.isDirty = value; }
		}

		/// <summary>Gets whether no animal stays in the enclosure.</summary>
		[IgnoreDataMember]
		public bool IsEmpty
		{
			get { return this.animals.Count == 0; }
		}

		/// <summary>Gets or sets the food bowl state. A change shows on the bowl at once.</summary>
		[IgnoreDataMember]
		public BowlState FoodBowlState
		{
			get { return this.foodBowlState; }
			set
			{
				this.foodBowlState = value;
				this.UpdateController();
			}
		}

		/// <summary>Gets or sets the water bowl state. A change shows on the bowl at once.</summary>
		[IgnoreDataMember]
		public BowlState WaterBowlState
		{
			get { return this.waterBowlState; }
			set
			{
				this.waterBowlState = value;
				this.UpdateController();
			}
		}

		/// <summary>Gets or sets whether a treat was given today (one treat per enclosure and day).</summary>
		[IgnoreDataMember]
		public bool UsedTreat
		{
			get { return this.usedTreat; }
			set { this.usedTreat = value; }
		}

		/// <summary>Gets or sets whether the player petted the animals today; the night spares them its satisfaction loss.</summary>
		[IgnoreDataMember]
		public bool PetAnimal
		{
			get { return this.petAnimal; }
			set { this.petAnimal = value; }
		}
		#endregion


		#region Methods
		/// <summary>Gets the animal at an index.</summary>
		/// <param name="index">The index.</param>
		/// <returns>The animal, or null out of range.</returns>
		public AnimalRecord GetAnimal(int index)
		{
			if (index >= 0 && index < this.animals.Count)
			{
				return this.animals[index];
			}
			return null;
		}

		/// <summary>Puts an animal into the enclosure and links it back.</summary>
		/// <param name="animal">The animal.</param>
		/// <returns>false for null or an animal already here.</returns>
		public bool AddAnimal(AnimalRecord animal)
		{
			if (animal == null || this.animals.Contains(animal))
			{
				return false;
			}

			this.animals.Add(animal);
			animal.Enclosure = this;
			return true;
		}

		/// <summary>
		/// Takes an animal out of the enclosure. Its controller is left alone, so a spawned animal can
		/// still be found and destroyed afterwards.
		/// </summary>
		/// <param name="animal">The animal.</param>
		/// <returns>true if it was here.</returns>
		public bool RemoveAnimal(AnimalRecord animal)
		{
			if (!this.animals.Remove(animal))
			{
				return false;
			}

			if (animal.Enclosure == this)
			{
				animal.Enclosure = null;
			}
			return true;
		}

		/// <summary>Runs the callback for each animal, on a snapshot so it may add or remove animals.</summary>
		/// <param name="callback">The callback.</param>
		public void ForEachAnimal(Action<AnimalRecord> callback)
		{
			AnimalRecord[] snapshot = this.animals.ToArray();
			for (int i = 0; i < snapshot.Length; i++)
			{
				callback(snapshot[i]);
			}
		}

		/// <summary>
		/// Gets the average satisfaction of the animals, truncated like MissionRecord's average, so
		/// the enclosure icon matches the mission's stars. An empty enclosure gives the lowest value.
		/// </summary>
		/// <returns>The average, within AnimalRecord.MinSatisfaction..MaxSatisfaction.</returns>
		public int GetAverageSatisfaction()
		{
			if (this.animals.Count == 0)
			{
				return AnimalRecord.MinSatisfaction;
			}

			int total = 0;
			for (int i = 0; i < this.animals.Count; i++)
			{
				total += this.animals[i].Satisfaction;
			}

			return Mathf.Clamp(total / this.animals.Count, AnimalRecord.MinSatisfaction, AnimalRecord.MaxSatisfaction);
		}

		/// <summary>
		/// Finds the record of an interactable object by its settings, or creates it locked or
		/// unlocked as the settings start.
		/// </summary>
		/// <param name="settings">The settings.</param>
		/// <returns>The record; null for null settings.</returns>
		public InteractableObjectRecord LoadOrCreateInteractableObject(InteractableObjectSettings settings)
		{
			if (!settings)
			{
				return null;
			}

			InteractableObjectRecord record = this.interactableObjects.Find(r => r.SettingsId == settings.Id);
			if (record == null)
			{
				record = new InteractableObjectRecord(settings);
				this.interactableObjects.Add(record);
			}

			record.Enclosure = this;
			record.BindSettings(settings);
			return record;
		}

		/// <summary>Binds the settings found in the scene, so they need not be looked up again.</summary>
		/// <param name="settings">The settings.</param>
		internal void BindSettings(EnclosureSettings settings)
		{
			this.cachedSettings = settings;
		}

		/// <summary>Lets a live controller show the changed state.</summary>
		private void UpdateController()
		{
			if (this.Controller)
			{
				this.Controller.UpdateState(false);
			}
		}

		/// <summary>
		/// Repairs the lists, links the animals and objects back to this enclosure and registers it
		/// for the mission references.
		/// </summary>
		[OnDeserialized]
		private void OnDeserialized(StreamingContext context)
		{
			if (this.animals == null)
			{
				this.animals = new List<AnimalRecord>();
			}

			if (this.interactableObjects == null)
			{
				this.interactableObjects = new List<InteractableObjectRecord>();
			}

			this.animals.RemoveAll(a => a == null);
			this.interactableObjects.RemoveAll(o => o == null);

			for (int i = 0; i < this.animals.Count; i++)
			{
				this.animals[i].Enclosure = this;
			}

			for (int i = 0; i < this.interactableObjects.Count; i++)
			{
				this.interactableObjects[i].Enclosure = this;
			}

			RecordRefScope.Register(this);
		}
		#endregion
	}
}

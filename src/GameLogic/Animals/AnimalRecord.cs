using System;
using System.Runtime.Serialization;
using elbeRo.Database;
using elbeRo.Serialization;
using PetHotel.Database;
using PetHotel.Events.Animals;
using PetHotel.GameLogic.Agent;
using PetHotel.GameLogic.World.Buildings;
using UnityEngine;


namespace PetHotel.GameLogic.Animals
{
	/// <summary>
	/// Animal record: one guest of the hotel. It is owned by the enclosure record it stays in;
	/// missions refer to it through an AnimalRecordRef.
	/// </summary>
	[Serializable]
	[DataContract]
	public sealed class AnimalRecord : SerializedUnique
	{

		#region Constants
		/// <summary>The lowest satisfaction. Satisfaction is 1-based, like the tables in GameSettings.</summary>
		public const int MinSatisfaction = 1;

		/// <summary>The highest satisfaction (one entry per level in the GameSettings tables).</summary>
		public const int MaxSatisfaction = 4;
		#endregion


		#region Variables
		/// <summary>The animal settings.</summary>
		[SerializeField]
		[DataMember]
		private AssetRef<AnimalSettings> animalSettings;

		/// <summary>The loca id of the animal's name.</summary>
		[SerializeField]
		[DataMember]
		private string nameLocaId;

		/// <summary>The gender (a single bit).</summary>
		[SerializeField]
		[DataMember]
		private Gender gender;

		/// <summary>The satisfaction, always within MinSatisfaction..MaxSatisfaction.</summary>
		[SerializeField]
		[DataMember]
		private int satisfaction;

		/// <summary>The Guid of the spawnpoint the animal stands on, or null.</summary>
		[SerializeField]
		[DataMember]
		private string spawnpointId;

		/// <summary>The spawnpoint, once set or found again in the enclosure.</summary>
		[NonSerialized]
		[IgnoreDataMember]
		private Spawnpoint cachedSpawnpoint;
		#endregion


		#region Constructors
		/// <summary>Initializes a new instance of the <see cref="AnimalRecord"/> class.</summary>
		/// <param name="settings">The animal settings.</param>
		/// <param name="nameLocaId">The loca id of the name.</param>
		/// <param name="gender">The gender, a single bit.</param>
		/// <param name="satisfaction">The starting satisfaction; clamped to the valid range.</param>
		public AnimalRecord(AnimalSettings settings, string nameLocaId, Gender gender, int satisfaction)
		{
			this.animalSettings = settings;
			this.nameLocaId = nameLocaId;
			this.gender = gender;
			// Set directly: a new record has nobody listening yet, so no event is sent.
			this.satisfaction = Mathf.Clamp(satisfaction, MinSatisfaction, MaxSatisfaction);
		}
		#endregion


		#region Properties
		/// <summary>Gets the settings.</summary>
		/// <value>The settings.</value>
		[IgnoreDataMember]
		public AnimalSettings Settings
		{
			get { return this.animalSettings; }
		}

		/// <summary>
		/// Gets or sets the satisfaction. Values are clamped to MinSatisfaction..MaxSatisfaction; a
		/// change sends a SatisfactionChangedEvent.
		/// </summary>
		/// <value>The satisfaction.</value>
		[IgnoreDataMember]
		public int Satisfaction
		{
			get { return this.satisfaction; }
			set
			{
				int clamped = Mathf.Clamp(value, MinSatisfaction, MaxSatisfaction);
				if (clamped != this.satisfaction)
				{
					int change = clamped - this.satisfaction;
					this.satisfaction = clamped;

					EventSystem.Instance.SendEvent<SatisfactionChangedEvent>((e) =>
					{
						e.Animal = this;
						e.Satisfaction = clamped;
						e.Change = change;
					});
				}
			}
		}

		/// <summary>
		/// Gets or sets the spawnpoint of the animal in its enclosure. Only its Guid is saved; after a
		/// load it is found again among the spawnpoints of the enclosure, while the enclosure is in
		/// the scene. Null if unset or no longer there.
		/// </summary>
		/// <value>The spawnpoint.</value>
		[IgnoreDataMember]
		public Spawnpoint Spawnpoint
		{
			get
			{
				if (this.cachedSpawnpoint == null && this.spawnpointId != null &&
				    this.Enclosure && this.Enclosure.Controller)
				{
					this.cachedSpawnpoint = this.Enclosure.Controller.GetSpawnpoint(this.spawnpointId);
				}
				return this.cachedSpawnpoint;
			}
			set
			{
				this.cachedSpawnpoint = value;
				this.spawnpointId = value != null ? value.Guid : null;
			}
		}

		/// <summary>Gets the Guid of the saved spawnpoint, or null.</summary>
		[IgnoreDataMember]
		public string SpawnpointId
		{
			get { return this.spawnpointId; }
		}

		/// <summary>Gets or sets the controller of the spawned animal; null while it is not in the scene.</summary>
		/// <value>The controller.</value>
		[IgnoreDataMember]
		public IAgentController Controller { get; set; }

		/// <summary>
		/// Gets or sets the enclosure the animal stays in. Set by the enclosure record when the animal
		/// is added, and again after each load.
		/// </summary>
		/// <value>The enclosure.</value>
		[IgnoreDataMember]
		public EnclosureRecord Enclosure { get; set; }
		#endregion


		#region Methods
		/// <summary>Gets the localized name.</summary>
		/// <returns>The localized name.</returns>
		public string GetLocalizedName()
		{
			return Localizer.Get(this.nameLocaId);
		}

		/// <summary>Registers the record, so that mission references find it, and repairs the range.</summary>
		[OnDeserialized]
		private void OnDeserialized(StreamingContext context)
		{
			this.satisfaction = Mathf.Clamp(this.satisfaction, MinSatisfaction, MaxSatisfaction);

			RecordRefScope.Register(this);
		}
		#endregion

	}
}

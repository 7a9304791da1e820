using System;
using elbeRo.Serialization;
using elbeRo.Database;
using UnityEngine;
using System.Runtime.Serialization;


namespace PetHotel.GameLogic.Animals
{
	/// <summary>
	/// Animal settings record.
	/// </summary>
	[Serializable]
	[DataContract]
	public sealed class AnimalSettingsRecord : SerializedUnique
	{
		/// <summary>
		/// The animal settings.
		/// </summary>
		[SerializeField]
		[DataMember]
		private AssetRef<AnimalSettings> animalSettings;

		/// <summary>
		/// If <c>true</c> this animal is unlocked; i.e. it can be spawned.
		/// </summary>
		[SerializeField]
		[DataMember]
		private bool unlocked;


		/// <summary>
		/// Initializes a new instance of the <see cref="PetHotel.GameLogic.Animals.AnimalSettingsRecord"/> class.
		/// </summary>
		/// <param name="animalSettings">Animal settings.</param>
		public AnimalSettingsRecord(AnimalSettings animalSettings)
		{
			this.animalSettings = animalSettings;
			this.Unlocked = animalSettings.Unlocked;
		}

		/// <summary>
		/// Gets the settings.
		/// </summary>
		/// <value>The settings.</value>
		[IgnoreDataMember]
		public AnimalSettings Settings
		{
			get { return animalSettings; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="AnimalSettingsRecord"/> is unlocked.
		/// </summary>
		/// <value><c>true</c> if unlocked; otherwise, <c>false</c>.</value>
		[IgnoreDataMember]
		public bool Unlocked
		{
			get { return unlocked; }
			set { this.unlocked = value; }
		}

	}
}

using System;
using System.Runtime.Serialization;
using elbeRo.Serialization;
using UnityEngine;

namespace PetHotel.GameLogic.World.Buildings
{
	/// <summary>
	/// The saved state of one interactable object (a toy or a piece of furniture) of an enclosure.
	/// It lives in its enclosure record.
	/// </summary>
	[Serializable]
	[DataContract]
	public sealed class InteractableObjectRecord : SerializedUnique
	{
		#region Variables
		/// <summary>The id of the interactable object settings.</summary>
		[SerializeField]
		[DataMember]
		private string interactableObjectSettingsId;

		/// <summary>Unlocked or not.</summary>
		[SerializeField]
		[DataMember]
		private bool isUnlocked;

		/// <summary>The settings, once known.</summary>
		[NonSerialized]
		[IgnoreDataMember]
		private InteractableObjectSettings cachedSettings;
		#endregion


		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="InteractableObjectRecord"/> class, unlocked as
		/// the settings start.
		/// </summary>
		/// <param name="settings">The settings.</param>
		public InteractableObjectRecord(InteractableObjectSettings settings)
		{
			this.cachedSettings = settings;
			this.interactableObjectSettingsId = settings.Id;
			this.isUnlocked = settings.IsUnlocked;
		}
		#endregion


		#region Properties
		/// <summary>Gets the settings id.</summary>
		[IgnoreDataMember]
		public string SettingsId
		{
			get { return this.interactableObjectSettingsId; }
		}

		/// <summary>
		/// Gets the settings. After a load they are found again among the objects of the enclosure's
		/// settings.
		/// </summary>
		[IgnoreDataMember]
		public InteractableObjectSettings Settings
		{
			get
			{
				if (!this.cachedSettings && this.Enclosure && this.Enclosure.Settings)
				{
					this.cachedSettings = this.Enclosure.Settings.FindInteractableObject(this.interactableObjectSettingsId);
				}
				return this.cachedSettings;
			}
		}

		/// <summary>Gets or sets the enclosure record the object belongs to.</summary>
		[IgnoreDataMember]
		public EnclosureRecord Enclosure { get; set; }

		/// <summary>Gets or sets the controller; set and cleared by the InteractableObjectController.</summary>
		[IgnoreDataMember]
		public InteractableObjectController Controller { get; set; }

		/// <summary>Gets or sets whether the object is unlocked. A change shows on the object at once.</summary>
		[IgnoreDataMember]
		public bool IsUnlocked
		{
			get { return this.isUnlocked; }
			set
			{
				this.isUnlocked = value;

				if (this.Controller)
				{
					this.Controller.UpdateState();
				}
			}
		}
		#endregion


		#region Methods
		/// <summary>Binds the settings found in the scene, so they need not be looked up again.</summary>
		/// <param name="settings">The settings.</param>
		internal void BindSettings(InteractableObjectSettings settings)
		{
			this.cachedSettings = settings;
		}
		#endregion
	}
}

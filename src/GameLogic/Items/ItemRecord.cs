using System;
using elbeRo.Database;
using UnityEngine;
using elbeRo;
using elbeRo.Serialization;
using System.Runtime.Serialization;


namespace PetHotel.GameLogic.Items
{
	/// <summary>
	/// Item record.
	/// </summary>
	[Serializable]
	[DataContract]
	public sealed class ItemRecord : SerializedUnique
	{

		#region Variables
		/// <summary>
		/// The cached item.
		/// </summary>
		[NonSerialized]
		[IgnoreDataMember]
		private ItemSettings cachedItem;

		/// <summary>
		/// The identifier of the item asset.
		/// </summary>
		[SerializeField]
		[DataMember]
		private string itemSettingsId = IdAsset.InvalidId;

		/// <summary>
		/// The attributes.
		/// </summary>
		[SerializeField]
		[DataMember]
		private ItemAttributes attributes = new ItemAttributes();
		#endregion



		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="PetHotel.GameLogic.Items.ItemRecord"/> class.
		/// </summary>
		/// <param name="item">Item.</param>
		public ItemRecord(ItemSettings item)
		{
			// A reference item is stored under its target's id, so saved data points to the real
			// item. A reference item whose target is missing falls back to its own id.
			if(item.Type == ItemType.Reference && item.Reference)
			{
				itemSettingsId = item.Reference.Id;
				cachedItem = item.Reference;
			}
			else
			{
				itemSettingsId = item.Id;
				cachedItem = item;
			}

			// The count always comes from the item passed in, even for references, because
			// ItemSettings.Count does not follow the reference. The price is not copied and starts
			// at zero.
			attributes.count = item.Count;
		}
		#endregion


		#region Properties
		/// <summary>
		/// Gets the identifier of the item asset.
		/// </summary>
		/// <value>The identifier of the item asset.</value>
		[IgnoreDataMember]
		public string ItemSettingsId
		{
			get { return itemSettingsId; }
		}

		/// <summary>
		/// Gets the item's icon.
		/// </summary>
		/// <value>The icon.</value>
		[IgnoreDataMember]
		public Sprite Icon
		{
			// Returns null until ItemSettings has resolved the cache, for example on a record that
			// was just deserialized.
			get { return cachedItem ? cachedItem.Image : null; }
		}

		/// <summary>
		/// Gets or sets the price.
		/// </summary>
		/// <value>The price.</value>
		[IgnoreDataMember]
		public int Price
		{
			get { return attributes.price; }
			set { attributes.price = value; }
		}

		/// <summary>
		/// Gets or sets the count.
		/// </summary>
		/// <value>The count.</value>
		[IgnoreDataMember]
		public int Count
		{
			get { return attributes.count; }
			set { attributes.count = value; }
		}

		/// <summary>
		/// Gets the item settings.
		/// </summary>
		/// <value>The item settings.</value>
		[IgnoreDataMember]
		public ItemSettings ItemSettings
		{
			get
			{
				// The cache is not serialized, so after loading it is filled on demand from the
				// id. A missing id leaves it null, and the localized getters below then throw.
				if(cachedItem == null) {
					Data.TryGetAsset(ItemSettingsId, out cachedItem);
				}
				return cachedItem;
			}
		}
		#endregion



		#region Methods
		/// <summary>
		/// Gets the name of the localized item.
		/// </summary>
		/// <returns>The localized name.</returns>
		public string GetLocalizedName()
		{
			return Localizer.Get(this.ItemSettings.Name);
		}

		/// <summary>
		/// Gets the name of the localized description.
		/// </summary>
		/// <returns>The localized description name.</returns>
		public string GetLocalizedDescriptionName()
		{
			return Localizer.Get(this.ItemSettings.Description);
		}
		#endregion
	
	}

}

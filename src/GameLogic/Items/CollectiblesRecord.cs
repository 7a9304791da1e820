using UnityEngine;
using elbeRo;
using elbeRo.Serialization;
using System;
using System.Runtime.Serialization;


namespace PetHotel.GameLogic.Items
{

	/// <summary>
	/// Collectibles record.
	/// </summary>
	[Serializable]
	[DataContract]
	public sealed class CollectiblesRecord : SerializedUnique
	{
		#region Variables
		/// <summary>
		/// Record of the item.
		/// </summary>
		[SerializeField]
		[DataMember]
		private ItemRecord itemRecord;

		/// <summary>
		/// The spawnpoint settings identifier.
		/// </summary>
		[SerializeField]
		[DataMember]
		private string spawnpointSettingsId;
		#endregion


		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="PetHotel.GameLogic.Items.CollectiblesRecord"/> class.
		/// </summary>
		/// <param name="itemRecord">Item record.</param>
		public CollectiblesRecord(ItemRecord itemRecord)
		{
			// The spawnpoint id is never set here and stays null until it is assigned by
			// deserialization.
			this.itemRecord = itemRecord;
		}
		#endregion


		#region Properties
		/// <summary>
		/// Gets the spawnpoint position identifier.
		/// </summary>
		/// <value>The spawnpoint position identifier.</value>
		[IgnoreDataMember]
		public string SpawnpointSettingsId
		{
			// Null for records built with the constructor that have not been loaded from saved
			// data.
			get { return spawnpointSettingsId; }
		}
		#endregion
	}

}

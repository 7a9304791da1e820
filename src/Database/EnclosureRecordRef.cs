using System;
using System.Runtime.Serialization;
using PetHotel.GameLogic.World.Buildings;
using UnityEngine;

namespace PetHotel.Database
{
	/// <summary>
	/// A saved reference to an enclosure record that lives in its building record. Only the Guid is
	/// written; after a load the reference is joined to the record of the same graph.
	/// </summary>
	[Serializable]
	[DataContract]
	public sealed class EnclosureRecordRef
	{
		#region Variables
		/// <summary>The Guid of the referenced record.</summary>
		[SerializeField]
		[DataMember]
		private string guid;

		/// <summary>The referenced record.</summary>
		[NonSerialized]
		[IgnoreDataMember]
		private EnclosureRecord record;
		#endregion


		#region Properties
		/// <summary>Gets or sets the referenced record; null when unset or not found after a load.</summary>
		[IgnoreDataMember]
		public EnclosureRecord Record
		{
			get { return this.record; }
			set
			{
				this.record = value;
				this.guid = value != null ? value.Guid : null;
			}
		}
		#endregion


		#region Methods
		/// <summary>Asks to be joined to the record once the whole graph is read.</summary>
		[OnDeserialized]
		private void OnDeserialized(StreamingContext context)
		{
			if (this.guid != null && !RecordRefScope.Defer(this.Resolve))
			{
				Debug.LogWarning("EnclosureRecordRef " + this.guid + " was loaded outside of a player record and stays unresolved.");
			}
		}

		/// <summary>Joins the reference to its record.</summary>
		private void Resolve()
		{
			if (!RecordRefScope.TryGet(this.guid, out this.record))
			{
				Debug.LogWarning("EnclosureRecordRef: no enclosure record " + this.guid + " in the loaded player record.");
			}
		}
		#endregion
	}
}

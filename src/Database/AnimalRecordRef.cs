using System;
using System.Runtime.Serialization;
using PetHotel.GameLogic.Animals;
using UnityEngine;

namespace PetHotel.Database
{
	/// <summary>
	/// A saved reference to an animal record that lives elsewhere (in its enclosure record). Only
	/// the Guid is written; after a load the reference is joined to the record of the same graph.
	/// The record stays cached, so the reference keeps working after the animal left its enclosure.
	/// </summary>
	[Serializable]
	[DataContract]
	public sealed class AnimalRecordRef
	{
		#region Variables
		/// <summary>The Guid of the referenced record.</summary>
		[SerializeField]
		[DataMember]
		private string guid;

		/// <summary>The referenced record.</summary>
		[NonSerialized]
		[IgnoreDataMember]
		private AnimalRecord record;
		#endregion


		#region Constructors
		/// <summary>Initializes a new instance of the <see cref="AnimalRecordRef"/> class.</summary>
		/// <param name="record">The animal record.</param>
		public AnimalRecordRef(AnimalRecord record)
		{
			this.record = record;
			this.guid = record != null ? record.Guid : null;
		}
		#endregion


		#region Properties
		/// <summary>Gets the referenced record; null if it could not be found after a load.</summary>
		[IgnoreDataMember]
		public AnimalRecord Record
		{
			get { return this.record; }
		}
		#endregion


		#region Operators
		/// <summary>Gives the referenced record; null for a null reference.</summary>
		/// <param name="reference">The reference.</param>
		public static implicit operator AnimalRecord(AnimalRecordRef reference)
		{
			return reference != null ? reference.record : null;
		}
		#endregion


		#region Methods
		/// <summary>Asks to be joined to the record once the whole graph is read.</summary>
		[OnDeserialized]
		private void OnDeserialized(StreamingContext context)
		{
			if (!RecordRefScope.Defer(this.Resolve))
			{
				Debug.LogWarning("AnimalRecordRef " + this.guid + " was loaded outside of a player record and stays unresolved.");
			}
		}

		/// <summary>Joins the reference to its record.</summary>
		private void Resolve()
		{
			if (!RecordRefScope.TryGet(this.guid, out this.record))
			{
				Debug.LogWarning("AnimalRecordRef: no animal record " + this.guid + " in the loaded player record.");
			}
		}
		#endregion
	}
}

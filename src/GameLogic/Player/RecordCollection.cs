using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PetHotel.GameLogic.Player
{
	/// <summary>An ordered list of the player's records, saved with the player.</summary>
	/// <typeparam name="T">The record type.</typeparam>
	[Serializable]
	[DataContract]
	public abstract class RecordCollection<T> where T : class
	{
		#region Variables
		/// <summary>The records.</summary>
		[DataMember]
		protected List<T> records = new List<T>();
		#endregion


		#region Properties
		/// <summary>Gets the number of records.</summary>
		public int Count
		{
			get { return this.records.Count; }
		}
		#endregion


		#region Methods
		/// <summary>Adds a record.</summary>
		/// <param name="record">The record.</param>
		public void Add(T record)
		{
			this.records.Add(record);
		}

		/// <summary>Removes a record.</summary>
		/// <returns><c>true</c> if it was there.</returns>
		/// <param name="record">The record.</param>
		public bool Remove(T record)
		{
			return this.records.Remove(record);
		}

		/// <summary>Gets whether a record is in the collection, by reference.</summary>
		/// <returns><c>true</c> if it is.</returns>
		/// <param name="record">The record.</param>
		public bool Contains(T record)
		{
			return this.records.Contains(record);
		}

		/// <summary>Finds the first record matching a predicate.</summary>
		/// <returns>The record, or null.</returns>
		/// <param name="predicate">The predicate.</param>
		public T FindFirst(Predicate<T> predicate)
		{
			for(int i = 0; i < this.records.Count; i++)
			{
				if(predicate(this.records[i]))
				{
					return this.records[i];
				}
			}

			return null;
		}

		/// <summary>Repairs the list, which the serializer leaves null when it was missing.</summary>
		/// <param name="context">The streaming context.</param>
		[OnDeserialized]
		private void OnDeserialized(StreamingContext context)
		{
			if(this.records == null)
			{
				this.records = new List<T>();
			}
		}
		#endregion
	}
}

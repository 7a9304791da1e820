// Stand-in for the maker's framework (elbeRo): SerializedUnique, a serializable object with a GUID of its own.
using System;
using System.Runtime.Serialization;
using UnityEngine;

namespace elbeRo.Serialization
{
	/// <summary>A serializable object that gets a unique id when made; the id is kept by Unity's serializer and by the DataContract serializer (field <c>guid</c>). It converts to true when not null.</summary>
	[Serializable]
	[DataContract]
	public abstract class SerializedUnique
	{
		#region Fields
		[SerializeField]
		[DataMember]
		private string guid;
		#endregion

		#region Constructors
		protected SerializedUnique()
		{
			this.guid = System.Guid.NewGuid().ToString();
		}
		#endregion

		#region Properties
		public string Guid
		{
			get { return this.guid; }
		}
		#endregion

		#region Operators
		public static implicit operator bool(SerializedUnique o)
		{
			return !ReferenceEquals(o, null);
		}
		#endregion
	}
}

using System;
using elbeRo;
using UnityEngine;
using System.Runtime.Serialization;


namespace PetHotel.GameLogic.Items
{

	/// <summary>
	/// Item Attributes.
	/// </summary>
	[Serializable]
	[DataContract]
	public sealed class ItemAttributes
	{

		#region Variables
		/// <summary>
		/// price.
		/// </summary>
		[Clamp(0, int.MaxValue)]
		[SerializeField]
		[DataMember]
		public int price;

		/// <summary>
		/// count.
		/// </summary>
		[Clamp(0, int.MaxValue)]
		[SerializeField]
		[DataMember]
		public int count = 1;
		#endregion

	}

}

using System;
using elbeRo;
using UnityEngine;

namespace PetHotel.GameLogic.Items
{
	/// <summary>
	/// An item with a weight, as an entry of a weighted random table (collectibles, daily spin
	/// rewards).
	/// </summary>
	[Serializable]
	public class WeightedRandomItemSettings : IWeightedRandomItem
	{
		#region Variables
		/// <summary>The item.</summary>
		[SerializeField]
		[VerifyNotNull]
		private ItemSettings itemSettings;

		/// <summary>
		/// The weight; an entry is drawn with the chance of its weight against the sum of all
		/// weights of its table.
		/// </summary>
		[SerializeField]
		private float weight = 1f;
		#endregion


		#region Properties
		/// <summary>Gets the item.</summary>
		/// <value>The item.</value>
		public ItemSettings ItemSettings
		{
			get { return this.itemSettings; }
		}

		/// <summary>Gets the weight.</summary>
		/// <value>The weight.</value>
		public float Weight
		{
			get { return this.weight; }
		}
		#endregion
	}
}

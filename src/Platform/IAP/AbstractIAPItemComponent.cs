using UnityEngine;

namespace PetHotel.Platform.IAP
{
	/// <summary>
	/// A part of a store item, a sub-asset of its <see cref="IAPItemSettings"/>: it decides
	/// whether the item is shown in the shop and what a purchase gives.
	/// </summary>
	public abstract class AbstractIAPItemComponent : ScriptableObject
	{
		#region Properties
		/// <summary>Gets whether this part lets the item show in the shop; by default it does.</summary>
		/// <value><c>true</c> if the item may be shown.</value>
		public virtual bool DisplayInShop
		{
			get { return true; }
		}
		#endregion


		#region Methods
		/// <summary>Gives what the purchase of the item grants.</summary>
		/// <param name="restored"><c>true</c> if an earlier purchase was restored.</param>
		public abstract void OnPurchased(bool restored);
		#endregion
	}
}

// Stand-in for the platform store (in-app purchases): it connects and gives store data, but every
// purchase stays unpaid unless a test sets SimulatePaid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PetHotel.Platform.IAP
{
	/// <summary>
	/// The store of the platform. Connecting needs a reachable network; it then offers the items
	/// of the <see cref="IAPItemDatabase"/>. A purchase is never paid here and reports failure,
	/// unless a test sets <see cref="SimulatePaid"/>: then the item's OnPurchased runs and the
	/// purchase reports success. A new instance, made after the engine stand-in resets, starts
	/// disconnected with no purchases.
	/// </summary>
	public sealed class IAPManager : Singleton<IAPManager>
	{
		#region Events
		/// <summary>
		/// Raised after each purchase with (success, sku, restored).
		/// </summary>
		public event Action<bool, string, bool> OnPurchaseFinished;

		/// <summary>
		/// Raised when the store starts working; always followed by <see cref="OnHideProgress"/>.
		/// </summary>
		public event Action OnShowProgress;

		/// <summary>
		/// Raised when the store stops working.
		/// </summary>
		public event Action OnHideProgress;

		/// <summary>
		/// Raised when restoring earlier purchases has finished; the store here keeps none.
		/// </summary>
		public event Action OnPurchaseRestoreFinishedEvent;
		#endregion


		#region Variables
		/// <summary>
		/// The skus the store offers since it connected.
		/// </summary>
		private HashSet<string> products = new HashSet<string>();

		/// <summary>
		/// The skus bought from the store in this run.
		/// </summary>
		private HashSet<string> purchases = new HashSet<string>();
		#endregion


		#region Properties
		/// <summary>
		/// Gets whether the store is connected.
		/// </summary>
		public bool IsConnected { get; private set; }

		/// <summary>
		/// Gets or sets whether connecting reports its progress (the shop shows a spinner).
		/// </summary>
		public bool ShowConnectingDialogs { get; set; }

		/// <summary>
		/// Gets or sets whether the next purchases are paid. Test hook; false unless a test sets it.
		/// </summary>
		public bool SimulatePaid { get; set; }
		#endregion


		#region Methods
		/// <summary>
		/// Connects to the store when the network is reachable and loads the data of the items;
		/// then sends <see cref="UpdateIAPItemsEvent"/>.
		/// </summary>
		public void TryConnect()
		{
			bool showProgress = this.ShowConnectingDialogs;

			if(showProgress && this.OnShowProgress != null)
			{
				this.OnShowProgress();
			}

			if(Application.internetReachability == NetworkReachability.NotReachable)
			{
				Debug.Log("IAPManager: store not reachable.");
			}
			else
			{
				this.products.Clear();
				this.products.UnionWith(IAPItemDatabase.GetArrayOfItemSkus());
				this.IsConnected = true;

				Debug.Log("IAPManager: connected, " + this.products.Count + " product(s).");

				EventSystem.Instance.SendEvent<UpdateIAPItemsEvent>((e) => { });
			}

			if(showProgress && this.OnHideProgress != null)
			{
				this.OnHideProgress();
			}
		}

		/// <summary>
		/// Gets whether an item was bought from the store.
		/// </summary>
		/// <returns><c>true</c> if bought.</returns>
		/// <param name="sku">The item's sku.</param>
		public bool HasPurchased(string sku)
		{
			return this.purchases.Contains(sku);
		}

		/// <summary>
		/// Buys an item. Unpaid here: the purchase reports failure, unless <see cref="SimulatePaid"/>
		/// is set; then the item's OnPurchased runs and the purchase reports success.
		/// </summary>
		/// <param name="sku">The item's sku.</param>
		public void PurchaseItem(string sku)
		{
			if(this.OnShowProgress != null)
			{
				this.OnShowProgress();
			}

			bool success = false;

			if(!this.IsConnected || !this.products.Contains(sku))
			{
				Debug.Log("IAPManager: '" + sku + "' is not offered.");
			}
			else if(!this.SimulatePaid)
			{
				Debug.Log("IAPManager: purchase of '" + sku + "' not paid.");
			}
			else
			{
				this.purchases.Add(sku);
				success = true;

				Debug.Log("IAPManager: purchase of '" + sku + "' paid.");

				IAPItemSettings item = IAPItemDatabase.GetIAPItemBySku(sku);

				if(item)
				{
					item.OnPurchased(false);
				}
			}

			if(this.OnHideProgress != null)
			{
				this.OnHideProgress();
			}

			if(this.OnPurchaseFinished != null)
			{
				this.OnPurchaseFinished(success, sku, false);
			}
		}

		/// <summary>
		/// Gets the store's data of an item: its localized title and description. The store here
		/// has no prices, so the price text is empty.
		/// </summary>
		/// <returns><c>true</c> if the store offers the item.</returns>
		/// <param name="sku">The item's sku.</param>
		/// <param name="title">The title.</param>
		/// <param name="description">The description.</param>
		/// <param name="price">The price text.</param>
		public bool TryGetIAPData(string sku, out string title, out string description, out string price)
		{
			title = string.Empty;
			description = string.Empty;
			price = string.Empty;

			if(!this.IsConnected || !this.products.Contains(sku))
			{
				return false;
			}

			IAPItemSettings item = IAPItemDatabase.GetIAPItemBySku(sku);

			if(!item)
			{
				return false;
			}

			title = Localizer.Get(item.Name);
			description = Localizer.Get(item.Description);

			return true;
		}
		#endregion
	}
}

// Stand-in for the platform store (in-app purchases): it connects and gives store data, but every
// purchase stays unpaid unless a test sets SimulatePaid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PetHotel.Platform.IAP
{
	/// <summary>The store of the platform. Connecting needs a reachable network; it then offers the items of the <see cref="IAPItemDatabase"/>. A purchase is never paid here and reports failure, unless a test sets <see cref="SimulatePaid"/>: then the item's OnPurchased runs and the purchase reports success. A new instance, made after the engine stand-in resets, starts disconnected with no purchases.</summary>
	public sealed class IAPManager : Singleton<IAPManager>
	{
		#region Events
		public event Action<bool, string, bool> OnPurchaseFinished;

		public event Action OnShowProgress;

		public event Action OnHideProgress;

		public event Action OnPurchaseRestoreFinishedEvent;
		#endregion


		#region Variables
		private HashSet<string> products = new HashSet<string>();

		private HashSet<string> purchases = new HashSet<string>();
		#endregion


		#region Properties
		public bool IsConnected { get; private set; }

		public bool ShowConnectingDialogs { get; set; }

		public bool SimulatePaid { get; set; }
		#endregion


		#region Methods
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

		public bool HasPurchased(string sku)
		{
			return this.purchases.Contains(sku);
		}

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

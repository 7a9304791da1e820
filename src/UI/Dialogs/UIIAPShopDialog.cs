/*
 * Shows a shop dialog that lists in-app purchase items and keeps it in step with the store
 * connection and purchase events. Show opens the dialog and stores an optional callback, which
 * Hide runs after its own completion callback. It then either asks the IAP manager to connect or
 * refreshes the rows already present. UpdateDataInternal rebuilds all rows from the item database,
 * while the update, reachability and restore handlers only re-run UpdateData on existing child
 * rows. Listeners are attached in OnEnable and detached in OnDisable, so events reach the dialog
 * only while it is enabled.
 */
using elbeRo;
using elbeRo.Extensions;
using elbeRo.UI.UGUI;
using PetHotel.Platform.IAP;
using UnityEngine;
using UnityEngine.UI;

namespace PetHotel.UI.Dialogs
{
	[AddComponentMenu("PetHotel/UI/Dialogs/UI: IAP Shop Dialog")]
	public sealed class UIIAPShopDialog : AbstractDialog<UIIAPShopDialog>
	{
		[SerializeField, VerifyNotNull, Header("Item List")]
		private GameObject itemPrefab;
		[SerializeField, VerifyNotNull]
		private GameObject bundleItemPrefab;
		[SerializeField, VerifyNotNull]
		private LayoutGroup layout;

		[SerializeField, VerifyNotNull, Header("Loading FX")]
		private GameObject loadingEffect;

		private System.Action onHide;

		protected override void OnAwake()
		{
			base.OnAwake();

			// The templates are hidden so they never show up as rows themselves; each instance
			// made from them is switched on in UpdateDataInternal.
			itemPrefab.SetActive(false);
			bundleItemPrefab.SetActive(false);
		}

        protected override void OnEnable ()
        {
            base.OnEnable();

            // UI Update EventListeners
            EventSystem.Instance.AddListener<UpdateIAPItemsEvent>(HandleUpdateIAPItemsEvent);
            EventSystem.Instance.AddListener<NetworkReachabilityEvent>(HandleNetworkReachabilityEvent);

            IAPManager.Instance.OnShowProgress += HandleShowProgressEvent;
            IAPManager.Instance.OnHideProgress += HandleHideProgressEvent;
            IAPManager.Instance.OnPurchaseFinished += HandlePurchaseFinishedEvent;
            IAPManager.Instance.OnPurchaseRestoreFinishedEvent += HandlePurchaseRestoreFinishedEvent;
        }

        void OnDisable ()
        {
            EventSystem.Instance.RemoveListener<UpdateIAPItemsEvent>(HandleUpdateIAPItemsEvent);
            EventSystem.Instance.RemoveListener<NetworkReachabilityEvent>(HandleNetworkReachabilityEvent);

            IAPManager.Instance.OnShowProgress -= HandleShowProgressEvent;
            IAPManager.Instance.OnHideProgress -= HandleHideProgressEvent;
            IAPManager.Instance.OnPurchaseFinished -= HandlePurchaseFinishedEvent;
            IAPManager.Instance.OnPurchaseRestoreFinishedEvent -= HandlePurchaseRestoreFinishedEvent;
        }

		public void Show(IAPItemSettings item = null, System.Action onHide = null)
		{
			base.ShowInternal();
			this.onHide = onHide;

            // When the store is not connected, only a connection attempt is made here and the rows
            // are left as they are.
            if(!IAPManager.Instance.IsConnected)
            {
                IAPManager.Instance.TryConnect();
            }
            else
            {
                HandleUpdateIAPItemsEvent(null);
            }
		}

		public override bool Hide(System.Action onComplete = null)
		{
			// The caller's onComplete runs first, then the onHide stored by Show; either may be
			// null.
			return base.Hide(() => { if (onComplete != null) { onComplete(); }; if (onHide != null) { onHide(); } });
		}

		protected override void UpdateDataInternal()
		{
			// Old rows are cleared before rebuilding so that repeated updates do not stack
			// duplicate entries.
			layout.ClearItems<UIIAPShopItem>(false);

			IAPItemSettings[] items = IAPItemDatabase.GetArrayOfItems();
			for (int i = 0, length = items.Length; i < length; i++)
			{
				IAPItemSettings item = items[i];
                if (item.DisplayInShop)
                {
                    // Items flagged as SpecialOffer use the bundle template, and all others use
                    // the plain item template; instances come from the pool and are parented under
                    // the layout.
                    GameObject itemInstance = GameObjectPool.Instantiate(item.SpecialOffer ? bundleItemPrefab : itemPrefab, layout.transform);
                    itemInstance.SetActive(true);

                    UIIAPShopItem shopItem = itemInstance.GetComponent<UIIAPShopItem>();
                    shopItem.UpdateData(item);
                }
			}
		}

		public void HandleNetworkReachabilityEvent(NetworkReachabilityEvent ev)
		{
			// With no network nothing is attempted; any other reachability state repeats the same
			// connect-or-refresh choice as Show.
			if (ev.Reachability == NetworkReachability.NotReachable)
			{
				return;
			}

            if(!IAPManager.Instance.IsConnected)
            {
                IAPManager.Instance.TryConnect();
            }
            else
            {
                HandleUpdateIAPItemsEvent(null);
            }
		}

        void HandleUpdateIAPItemsEvent(UpdateIAPItemsEvent ev)
        {
			// Only existing rows are refreshed, each with the item it already holds; no rows are
			// added or removed, and the event argument is not read, which is why callers pass
			// null.
			UIIAPShopItem[] items = GetComponentsInChildren<UIIAPShopItem>();
			for (int i = 0, length = items.Length; i < length; i++)
			{
				UIIAPShopItem item = items[i];
				item.UpdateData(item.Item);
			}
        }

        void HandlePurchaseFinishedEvent(bool success, string sku, bool restored)
        {
            // Any finished purchase triggers a full rebuild, whether or not it succeeded.
            UpdateData();
        }
        void HandleShowProgressEvent()
        {
            if (loadingEffect)
            {
                loadingEffect.SetActive(true);
            }
        }

        void HandleHideProgressEvent()
        {
            if (loadingEffect)
            {
                loadingEffect.SetActive(false);
            }
        }
        public void HandlePurchaseRestoreFinishedEvent()
        {
            this.HandleUpdateIAPItemsEvent(null);
        }

		private UIIAPShopItem GetItemBySku(string sku)
		{
			UIIAPShopItem[] items = GetComponentsInChildren<UIIAPShopItem>();
			for (int i = 0, length = items.Length; i < length; i++)
			{
                UIIAPShopItem item = items[i];
				// Rows with no item or an empty Sku are skipped; the first row whose Sku equals
				// the argument wins, and null is returned if none match.
				if (item.Item && !string.IsNullOrEmpty(item.Item.Sku) && item.Item.Sku.Equals(sku))
				{
					return item;
				}
			}

			return null;
		}
	}
}

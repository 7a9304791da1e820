/*
 * Shop entry for one in-app purchase item. UpdateData fills the texts, images, price and bought
 * marker from the item settings and from the store data in IAPManager. The buy and card buttons
 * both start a purchase through the same handler. When IAPManager reports a successful purchase
 * whose sku matches this entry, an effect is spawned on the entry. OnReturnedToPool removes the
 * subscriptions made in Awake and clears Item.
 */
using elbeRo;
using elbeRo.Extensions;
using elbeRo.UI.UGUI;
using PetHotel.GameLogic.Player;
using PetHotel.Platform.IAP;
using UnityEngine;
using UnityEngine.UI;

namespace PetHotel.UI.Dialogs
{
	using UnityEngine.EventSystems;

	[AddComponentMenu("PetHotel/UI/Dialogs/UI: IAP Shop Item")]
	public sealed class UIIAPShopItem : CachedMonoBehaviour, IPointerClickHandler
	{
		[VerifyNotNull]
		[SerializeField]
		[Header("Buttons")]
		private GameObject buyButton;

		[SerializeField]
		[VerifyNotNull]
		private GameObject cardButton;

		[SerializeField]
		[VerifyNotNull]
		[Header("Texts")]
		private Text titleText;

		[VerifyNotNull]
		[SerializeField]
		private Text descriptionText;

		[SerializeField]
		private Image image;

		[SerializeField]
		private Image icon;
		
		[SerializeField]
		[VerifyNotNull]
		private Text priceText;

		[SerializeField]
		[VerifyNotNull]
		private GameObject bought;

		[VerifyNotNull]
		[SerializeField]
		private GameObject effect;

		/// <summary>
		/// Overrides <see cref="CachedMonoBehaviour.Awake"/>
		/// </summary>
		protected override void Awake()
		{
			base.Awake();

			// Removing each handler before adding it keeps it registered only once if this runs
			// again on the same listeners.
			UGUIEventListener.Get(this.buyButton).onPointerClick -= this.HandleBuyButtonClickEvent;
			UGUIEventListener.Get(this.buyButton).onPointerClick += this.HandleBuyButtonClickEvent;
			
			UGUIEventListener.Get(this.cardButton).onPointerClick -= this.HandleBuyButtonClickEvent;
			UGUIEventListener.Get(this.cardButton).onPointerClick += this.HandleBuyButtonClickEvent;
			
			IAPManager.Instance.OnPurchaseFinished -= this.HandlePurchaseFinishedEvent;
			IAPManager.Instance.OnPurchaseFinished += this.HandlePurchaseFinishedEvent;
		}

		/// <summary>
		/// Gets the item.
		/// </summary>
		public IAPItemSettings Item { get; private set; }

		/// <summary>
		/// Updates the data.
		/// </summary>
		/// <param name="item">Item.</param>
		public void UpdateData(IAPItemSettings item)
		{
			this.Item = item;

			var isReady = IAPManager.Instance.IsConnected;
			var isBought = item.IsPurchased;

			this.bought.SetActive(isBought);

			if (this.image)
			{
				this.image.ApplySprite(item.Image);
			}
			
			if (this.icon)
			{
				this.icon.ApplySprite(item.SmallIcon);
			}

			// The localized texts are shown first, with the buy button hidden, so they stay in
			// place if the store lookup below fails.
			var defaultTitle = Localizer.Get(item.Name);
			var defaultDescription = Localizer.Get(item.Description);
			var defaultCurrency = string.Empty;

			this.descriptionText.text = defaultDescription;
			this.titleText.text = defaultTitle;
			this.buyButton.gameObject.SetActive(false);

			// On success, the store's title and description replace the localized ones, and the
			// third value is the price text.
			if(!IAPManager.Instance.TryGetIAPData(this.Item.Sku, out defaultTitle, out defaultDescription,
				out defaultCurrency))
			{
				Debug.LogError($"UIIAPShopItem.UpdateData: Failed to retrieve IAP item data - sku: {this.Item.Sku}");
				return;
			}

			this.titleText.text = defaultTitle;
			this.descriptionText.text = defaultDescription;
			this.priceText.text = defaultCurrency;
			// Buy is offered only when the item is not yet bought and IAPManager is connected.
			this.buyButton.gameObject.SetActive(!isBought && isReady);
		}

		/// <summary>
		/// Callback for <see cref="UGUIEventListener.onPointerClick"/>
		/// </summary>
		/// <param name="button"></param>
		private void HandleBuyButtonClickEvent(GameObject button)
		{
			// Clicks on an already purchased item do nothing and are not tracked.
			if (this.Item.IsPurchased) return;

			// Days come from the live record if the player is initialized and from a loaded record
			// otherwise; they are 0 when no record exists.
			var record = LocalPlayer.Instance.IsInitialized ? LocalPlayer.Instance.Record : LocalPlayer.LoadRecord();
			var days = record ? record.Days : 0;

			Platform.Tracking.LogIAPEvent(this.Item.name, "IAP Klick", days);
			
			this.Item.Purchase();
		}

		/// <summary>
		/// Callback for <see cref="IAPManager.OnPurchaseFinished"/>
		/// </summary>
		/// <param name="success"></param>
		/// <param name="sku"></param>
		/// <param name="restored">True if the purchase was restored</param>
		private void HandlePurchaseFinishedEvent(bool success, string sku, bool restored)
		{
			// Failures are ignored, as are events that arrive while no item is set and purchases
			// of other skus.
			if (!success || this.Item == null || !sku.Equals(this.Item.Sku)) return;

			// The effect is parented to the nearest CanvasGroup above this entry and placed at
			// this entry's position.
			GameObjectPool.Instantiate(this.effect, this.GetComponentInParent<CanvasGroup>().transform, this.cachedTransform.position);
		}
		private void OnReturnedToPool()
		{
			IAPManager.Instance.OnPurchaseFinished -= this.HandlePurchaseFinishedEvent;
			UGUIEventListener.Get(this.buyButton).onPointerClick -= this.HandleBuyButtonClickEvent;
			UGUIEventListener.Get(this.cardButton).onPointerClick -= this.HandleBuyButtonClickEvent;
			
			// Clearing Item means any later finish event is ignored by the null check.
			this.Item = null;
		}

		public void OnPointerClick(PointerEventData eventData)
		{

		}
	}
}

using elbeRo.UI.UGUI;
using PetHotel.Extensions;
using PetHotel.GameLogic.Items;
using PetHotel.GameLogic.Player;
using UnityEngine;
using UnityEngine.UI;

namespace PetHotel.UI.Dialogs
{
	/// <summary>
	/// Sells one pack of food or treats for credits. It opens when the player drops an item that
	/// the inventory has none of.
	/// </summary>
	[AddComponentMenu("PetHotel/UI/Dialogs/UI: Shop Dialog")]
	public sealed class UIShopDialog : AbstractDialog<UIShopDialog>
	{
		#region Serialized Fields & Properties
		[Header("Buttons")]
		[SerializeField, VerifyNotNull]
		private GameObject buyButton;

		[Header("Images")]
		[SerializeField, VerifyNotNull]
		private Image itemImage;

		[Header("Text")]
		[SerializeField, VerifyNotNull]
		private Text nameText;

		[SerializeField, VerifyNotNull]
		private Text descriptionText;

		[SerializeField, VerifyNotNull]
		private Text countText;

		[SerializeField, VerifyNotNull]
		private Text priceText;

		[Header("Sound")]
		[SerializeField, VerifyNotNull]
		private AudioObject purchaseSound;

		[Header("Button State")]
		[SerializeField, VerifyNotNull]
		private Sprite defaultBackground;

		[SerializeField, VerifyNotNull]
		private Sprite disabledBackground;
		#endregion

		#region Fields
		/// <summary>Set by Show before ShowInternal; UpdateDataInternal and the buy handler read it.</summary>
		private ItemSettings currentItem;
		#endregion

		#region AbstractDialog
		/// <summary>Overrides <see cref="AbstractDialog.OnAwake"/></summary>
		protected override void OnAwake()
		{
			base.OnAwake();

			// Subscribed once, so reopening the dialog does not stack click handlers.
			UGUIEventListener.Get(this.buyButton).onPointerClick += this.HandleBuyButtonClickEvent;
		}

		/// <summary>Overrides <see cref="AbstractDialog.UpdateDataInternal"/></summary>
		protected override void UpdateDataInternal()
		{
			this.itemImage.ApplySprite(this.currentItem.Image);
			this.nameText.text = Localizer.Get(this.currentItem.Name);
			this.descriptionText.text = Localizer.Get(this.currentItem.Description);
			// One purchase adds one pack of Count items.
			this.countText.text = "x" + this.currentItem.Count;
			this.priceText.text = this.currentItem.Price.ToCredits();

			// Only changes the look; the buy handler checks the credits itself through RemoveCredits.
			var canAfford = LocalPlayer.Instance.CanAfford(this.currentItem.Price);
			ImageExtension.ApplySprite(this.buyButton.GetComponent<Image>(), canAfford ? this.defaultBackground : this.disabledBackground);
		}
		#endregion

		#region Interface
		/// <summary>Shows the dialog for the item the player ran out of.</summary>
		public void Show(ItemSettings item)
		{
			this.currentItem = item;

			this.ShowInternal();
		}
		#endregion

		#region Event Handling
		/// <summary>
		/// Pays the price and adds the pack; AddItem raises LocalPlayer.OnItemAdded, which redraws
		/// the enclosure counters. When the credits do not suffice nothing happens and the dialog
		/// stays open.
		/// </summary>
		private void HandleBuyButtonClickEvent(GameObject button)
		{
			if (LocalPlayer.Instance.RemoveCredits(this.currentItem.Price))
			{
				LocalPlayer.Instance.AddItem(new ItemRecord(this.currentItem));
				AudioManager.Play(this.purchaseSound);

				this.Hide();
			}
		}
		#endregion
	}
}

using PetHotel.GameLogic.Items;
using PetHotel.GameLogic.Player;
using UnityEngine;
using UnityEngine.UI;

namespace PetHotel.UI.Dialogs
{
	/// <summary>
	/// Shows the prize of the daily spin. The prize is granted and the next spin scheduled as the
	/// dialog opens, so closing the game meanwhile neither loses the prize nor allows another spin.
	/// </summary>
	[AddComponentMenu("PetHotel/UI/Dialogs/UI: Reward Dialog")]
	public sealed class UIRewardDialog : AbstractDialog<UIRewardDialog>
	{
		#region Serialized Fields & Properties
		[Header("Images")]
		[SerializeField, VerifyNotNull]
		private Image itemImage;

		[Header("Text")]
		[SerializeField, VerifyNotNull]
		private Text nameText;

		[SerializeField, VerifyNotNull]
		private Text countText;
		#endregion

		#region Fields
		/// <summary>Set by Show before ShowInternal; UpdateDataInternal reads it.</summary>
		private ItemSettings currentItem;
		#endregion

		#region Interface
		/// <summary>
		/// Grants the item the wheel stopped on, starts the wait for the next spin and shows the
		/// prize.
		/// </summary>
		public void Show(ItemSettings item)
		{
			this.currentItem = item;

			LocalPlayer.Instance.OnDailySpin();
			// Coin items become credits inside AddItem; food and treats go to the inventory.
			LocalPlayer.Instance.AddItem(new ItemRecord(item));
			AudioManager.Play(item.RewardSound);

			this.ShowInternal();
		}
		#endregion

		#region AbstractDialog
		/// <summary>Overrides <see cref="AbstractDialog.UpdateDataInternal"/></summary>
		protected override void UpdateDataInternal()
		{
			this.itemImage.ApplySprite(this.currentItem.Image);
			this.nameText.text = Localizer.Get(this.currentItem.Name);
			this.countText.text = "x" + this.currentItem.Count;
		}
		#endregion
	}
}

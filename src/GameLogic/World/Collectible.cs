namespace PetHotel.GameLogic.World
{
    using elbeRo;
    using elbeRo.Extensions;
    using elbeRo.UI.Menu;
    using PetHotel.GameLogic.Items;
    using PetHotel.GameLogic.Player;
    using PetHotel.UI;
    using PetHotel.UI.Menus.HUD;
    using UnityEngine;
    using UnityEngine.EventSystems;

    /// <summary>
    /// A collectible in the world; sits on the model prefab of every collectible item. A tap (or
    /// binding a record that collects itself) gives the item to the player and flies its icon to
    /// where the item is shown.
    /// </summary>
    [AddComponentMenu("PetHotel/GameLogic/World/Collectible")]
    public sealed class Collectible : CachedMonoBehaviour, IPointerClickHandler
    {
        /// <summary>Gets the bound record, or null while pooled.</summary>
        public CollectibleRecord CollectibleRecord { get; private set; }

        /// <summary>Binds a record; a record that collects itself is collected at once.</summary>
        /// <param name="collectibleRecord">The record.</param>
        public void UpdateData(CollectibleRecord collectibleRecord)
        {
            this.CollectibleRecord = collectibleRecord;

            if (collectibleRecord != null && collectibleRecord.AutoCollect)
            {
                this.Collect();
            }
        }

        /// <summary>A tap collects the collectible; ignored under a dialog.</summary>
        /// <param name="eventData">The pointer data.</param>
        public void OnPointerClick(PointerEventData eventData)
        {
            if (MenuManager.Instance && MenuManager.Instance.IsAnyDialogActive)
            {
                return;
            }

            this.Collect();
        }

        /// <summary>
        /// Gives the item to the player. Everything the feedback needs is read first, because a
        /// successful collect returns this object to the pool.
        /// </summary>
        private void Collect()
        {
            CollectibleRecord record = this.CollectibleRecord;
            if (record == null || record.ItemRecord == null)
            {
                return;
            }

            ItemRecord itemRecord = record.ItemRecord;
            ItemSettings item = itemRecord.ItemSettings;
            int count = itemRecord.Count;

            if (!LocalPlayer.Instance.Collect(record) || !item)
            {
                return;
            }

            // The menus are found through the MenuManager, so without one there is no HUD to update.
            if (MenuManager.Instance && UIHUDMenu.Instance)
            {
                UIHUDMenu.Instance.ShowItemCollect(item);
            }

            if (UICanvas.Instance)
            {
                // The icon starts where the player tapped, on the canvas plane, and flies to the
                // counter that shows the item.
                Vector3 from = UICanvas.Instance.cachedRectTransform.ScreenPointToWorldPoint(InputHelper.GetInputScreenPosition());
                UICanvas.ShowItemCollectMessage(item.Image, count > 1 ? "+" + count : null, item.PickSound, item.RewardSound,
                    from, UICanvas.GetTargetPosition(item), () =>
                    {
                        if (MenuManager.Instance && UIHUDMenu.Instance)
                        {
                            UIHUDMenu.Instance.HighlightCollect(itemRecord);
                        }
                    });
            }
        }

        /// <summary>Forgets the record when the pool takes the object back.</summary>
        private void OnReturnedToPool()
        {
            this.CollectibleRecord = null;
        }
    }
}

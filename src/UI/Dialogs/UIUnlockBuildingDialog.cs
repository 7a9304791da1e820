/*
 * Runs a dialog that unlocks one building either by paying soft-currency credits or, when the
 * building's settings carry an IAP item, by buying that item in the store. Show stores the
 * building record before ShowInternal, and UpdateDataInternal and both click handlers read that
 * record, so Show must come first. Click listeners are attached once in OnAwake. The
 * purchase-finished listener is attached in OnEnable and removed in OnDisable, so store results
 * reach the dialog only while it is enabled. Both the credit path and a matching successful store
 * purchase end the same way: they play the purchase sound, spawn the effect and hide the dialog.
 */
using System;
using elbeRo;
using elbeRo.UI.UGUI;
using PetHotel.GameLogic.Player;
using PetHotel.GameLogic.World.Buildings;
using PetHotel.Platform.IAP;
using UnityEngine;
using UnityEngine.UI;
using elbeRo.Database;
using elbeRo.Extensions;
using PetHotel.Extensions;
using PetHotel.Platform;

namespace PetHotel.UI.Dialogs
{
    [AddComponentMenu("PetHotel/UI/Dialogs/UI: Unlock Building Dialog")]
    public sealed class UIUnlockBuildingDialog : AbstractDialog<UIUnlockBuildingDialog>
    {
        #region Serialized Fields & Properties
        [Header("Buttons")]
        [SerializeField, VerifyNotNull]
        private GameObject unlockButton;

        [SerializeField, VerifyNotNull]
        private GameObject iapBuyButton;

        [Header("Images")]
        [SerializeField, VerifyNotNull]
        private Image image;

        [SerializeField, VerifyNotNull]
        private Image icon;

        [Header("Text")]
        [SerializeField, VerifyNotNull]
        private Text softCurrencyText;

        [SerializeField, VerifyNotNull]
        private Text hardCurrencyText;

        [SerializeField, VerifyNotNull]
        private Text titleText;

        [SerializeField, VerifyNotNull]
        private Text descriptionText;

        [Header("Sound")]
        [SerializeField, VerifyNotNull]
        private AudioObject purchaseSound;
            
        [Header("Button State")]
        [SerializeField, VerifyNotNull]
        private Sprite defaultBackground;

        [SerializeField, VerifyNotNull]
        private Sprite disabledBackground;

        [Header("Effects")]
        [SerializeField, VerifyNotNull]
        private GameObject effect;
        #endregion

        #region Fields
        /// <summary>
        /// Set by Show. Every later method dereferences it without a null check.
        /// </summary>
        private BuildingRecord currentBuilding;
        #endregion

        #region AbstractDialog
        protected override void OnAwake()
        {
            base.OnAwake();

            UGUIEventListener.Get(unlockButton).onPointerClick += this.HandleUnlockButtonClickEvent;
            UGUIEventListener.Get(iapBuyButton).onPointerClick += this.HandleIAPBuyButtonClickEvent;
        }

        protected override void OnEnable()
        {
            base.OnEnable();

            IAPManager.Instance.OnPurchaseFinished += this.HandlePurchaseFinishedEvent;
        }

        private void OnDisable()
        {
            IAPManager.Instance.OnPurchaseFinished -= this.HandlePurchaseFinishedEvent;
        }
        #endregion

        #region Interface
        public void Show(BuildingRecord building, Action onHide = null)
        {
            this.currentBuilding = building;
            
            AbstractDatabase<IAPItemSettings> iapItemDB;
            Data.TryGetDatabase(out iapItemDB);
            
            base.ShowInternal(onHide);
        }
        #endregion

        #region AbstractDialog
        protected override void UpdateDataInternal()
        {
            var isConnected = IAPManager.Instance.IsConnected;
            // A building without an IAP item counts as not purchased.
            var isPurchased = this.currentBuilding.Settings.IAPItem && this.currentBuilding.Settings.IAPItem.IsPurchased;

            this.iapBuyButton.SetActive(this.currentBuilding.Settings.IAPItem && isConnected && !isPurchased);

            ImageExtension.ApplySprite(this.icon, this.currentBuilding.Settings.AnimalTypeIcon);
            ImageExtension.ApplySprite(this.image, this.currentBuilding.Settings.Image);

            // These localized texts are the fallback. They are written to the labels before the
            // store lookup, which can overwrite the same locals.
            var title = Localizer.Get(this.currentBuilding.Settings.BuildingName);
            var description = Localizer.Get(this.currentBuilding.Settings.Description);

            this.descriptionText.text = description;
            this.titleText.text = title;

            // Hidden again here, so the store button shows only when store data for the SKU was
            // found, and still only for a connected store and an item not yet purchased.
            this.iapBuyButton.gameObject.SetActive(false);
            if (this.currentBuilding.Settings.IAPItem)
            {
                var priceText = string.Empty;
                // title and description are reused as out parameters. The labels were already set
                // above, so a failed lookup still leaves the localized texts in place.
                var result = IAPManager.Instance.TryGetIAPData(this.currentBuilding.Settings.IAPItem.Sku, out title, out description, out priceText);
                if (!result)
                {
                    Debug.LogError("UIIAPShopItem.UpdateData: Failed to retrieve IAP item data - sku: " + this.currentBuilding.Settings.IAPItem.Sku);
                }
                else
                {
                    this.titleText.text = title;
                    this.descriptionText.text = description;
                    this.hardCurrencyText.text = priceText;
                    this.iapBuyButton.gameObject.SetActive(isConnected && !isPurchased);
                }
            }
            
            var unlockCosts = this.currentBuilding.Settings.UnlockCosts;
            // The soft-currency label always shows the unlock costs, whether or not a store item
            // exists.
            this.softCurrencyText.text = unlockCosts.ToCredits();
            
            var canAfford = LocalPlayer.Instance.CanAfford(unlockCosts);
            // Only the sprite reflects affordability; the button stays clickable. The click
            // handler decides again through RemoveCredits.
            ImageExtension.ApplySprite(this.unlockButton.GetComponent<Image>(), canAfford ? this.defaultBackground : this.disabledBackground);
        }
        #endregion

        #region Event Handling
        /// <summary>
        /// Unlocks with credits. When RemoveCredits reports failure, nothing else happens and the
        /// dialog stays open.
        /// </summary>
        private void HandleUnlockButtonClickEvent(GameObject button)
        {
            var costs = this.currentBuilding.Settings.UnlockCosts;
            
            if (LocalPlayer.Instance.RemoveCredits(costs))
            {
                AudioManager.Play(this.purchaseSound);
                GameObjectPool.Instantiate(this.effect, this.cachedTransform);
                
                // Buildings are unlocked by the building's animal type, not by this record alone.
                LocalPlayer.Instance.UnlockBuildings(this.currentBuilding.Settings.AnimalType);

                AbstractDatabase<IAPItemSettings> iapItemDB;
                if (Data.TryGetDatabase<IAPItemSettings>(out iapItemDB))
                {
                    // Finds the first IAP item tied to this building. Such an item frees the IAP
                    // path from a second payment.
                    var iapItem = iapItemDB.FindFirst(i =>
                    {
                        var buildingComponent = i.GetComponent<BuildingComponent>();
                        // An item with a BuildingComponent is decided by it alone. A mismatch
                        // returns false without checking its AnimalComponent.
                        if (buildingComponent)
                        {
                            return buildingComponent.BuildingSettings == this.currentBuilding.Settings;
                        }

                        var animalComponent = i.GetComponent<AnimalComponent>();
                        if (animalComponent)
                        {
                            // Any shared bit counts as a match. For example, types 5 and 4 give 5
                            // & 4 = 4, which is not 0, so they match.
                            return (animalComponent.Type & this.currentBuilding.Settings.AnimalType) != 0;
                        }

                        return false;
                    });

                    if (iapItem)
                    {
                        // Marks only the first matching item. UpdateDataInternal reads IsPurchased
                        // to keep the store button hidden.
                        iapItem.IsPurchased = true;
                    }
                }

                this.Hide();
            }
        }

        private void HandleIAPBuyButtonClickEvent(GameObject button)
        {
            var skuData = this.currentBuilding.Settings.IAPItem;
            if (skuData)
            {
                // Uses the live record when the player is initialized, otherwise loads one. The
                // tracked day count falls back to 0 when neither yields a record.
                var player = LocalPlayer.Instance.IsInitialized ? LocalPlayer.Instance.Record : LocalPlayer.LoadRecord();
                
                Platform.Tracking.LogIAPEvent(skuData.name, "IAP Klick", player ? player.Days : 0);
                // The result comes back asynchronously through HandlePurchaseFinishedEvent, not
                // here.
                skuData.Purchase();
            }
        }

        private void HandlePurchaseFinishedEvent(bool success, string sku, bool restored)
        {
            if (success)
            {
                // The SKU is resolved back to an item and compared with the shown building's item,
                // so purchases of other items leave this dialog alone.
                var skuData = Platform.IAP.IAPItemDatabase.GetIAPItemBySku(sku);
                if (skuData && this.currentBuilding.Settings.IAPItem && skuData == this.currentBuilding.Settings.IAPItem)
                {
                    AudioManager.Play(this.purchaseSound);
                    // Unlike the credit path, the effect is parented under the enclosing
                    // CanvasGroup and placed at this dialog's position.
                    GameObjectPool.Instantiate(this.effect, this.GetComponentInParent<CanvasGroup>().transform, this.cachedTransform.position);
                
                    this.Hide();
                }
            }
        }
        #endregion
    }
}

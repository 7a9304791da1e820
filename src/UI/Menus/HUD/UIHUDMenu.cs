/*
 * Runs the in-game HUD: on top of the shared player stats it wires the home, options, day-cycle,
 * daily spin and shop buttons, and shows the shop button only while some listed item is still
 * unpurchased. Each frame it maps the Escape key to the home button and compares NextSpinTime with
 * the clock to switch between the countdown and the spin-ready effect. The home button hides the
 * HUD behind the shutter mask, shuts the player down and opens the main menu. The callback given
 * to the shop dialog drains the record's queue of new animal types and passes their free
 * enclosures to the mission manager.
 */
using elbeRo;
using elbeRo.Extensions;
using elbeRo.UI.Menu;
using elbeRo.UI.UGUI;
using PetHotel.GameLogic.Animals;
using PetHotel.GameLogic.Items;
using PetHotel.GameLogic.Missions;
using PetHotel.GameLogic.Player;
using PetHotel.GameLogic.World.Buildings;
using PetHotel.Platform.IAP;
using PetHotel.UI.Dialogs;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PetHotel.Events;

namespace PetHotel.UI.Menus.HUD
{
    /// <summary>
    /// Passes itself as T, so the singleton instance is typed as UIHUDMenu.
    /// </summary>
    [AddComponentMenu("PetHotel/UI/Menus/HUD/UI: HUD Menu")]
    public sealed class UIHUDMenu : AbstractPlayerMenu<UIHUDMenu>
    {
        #region Fields

        #region Buttons

        [VerifyNotNull, SerializeField, Header("Buttons")]
        GameObject homeButton;

        [VerifyNotNull, SerializeField]
        GameObject optionsButton;

        [SerializeField, VerifyNotNull]
        GameObject cycleDayButton;

        [SerializeField, VerifyNotNull]
        GameObject iapButton;

        #endregion

        #region Daily Spin

        [SerializeField, VerifyNotNull, Header("Daily Spin")]
        GameObject dailySpinButton;

        [SerializeField, VerifyNotNull]
        Text dailySpinTimerText;

        [VerifyNotNull, SerializeField]
        GameObject clock;

        [VerifyNotNull, SerializeField]
        GameObject dailySpinEffect;

        #endregion

        #region Hunger

        [VerifyNotNull, SerializeField]
        CanvasGroup food;

        [SerializeField, VerifyNotNull]
        CanvasGroup treat;

        GoTweenConfig tween = new GoTweenConfig().floatProp("alpha", 1, false).setIterations(1, GoLoopType.PingPong);

        #endregion

        #endregion

        #region Methods

        protected override void Awake()
        {
            base.Awake();

            UGUIEventListener.Get(homeButton).onPointerClick += HandleHomeButtonClickEvent;
            UGUIEventListener.Get(cycleDayButton).onPointerClick += HandleCycleDayButtonClickEvent;
            UGUIEventListener.Get(dailySpinButton).onPointerClick += HandleDailySpinButtonClickEvent;
            UGUIEventListener.Get(iapButton).onPointerClick += HandleIAPButtonClickEvent;
            UGUIEventListener.Get(optionsButton).onPointerClick += HandleOptionsButtonClickEvent;

            // IAP.
            if (!IAPManager.Instance.IsConnected)
            {
                // The startup attempt runs without connecting dialogs; the flag is then set back
                // to true so that later attempts show them.
                IAPManager.Instance.ShowConnectingDialogs = false;
                IAPManager.Instance.TryConnect();
                IAPManager.Instance.ShowConnectingDialogs = true;
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();

            EventSystem.Instance.AddListener<NetworkReachabilityEvent>(HandleNetworkReachabilityEvent);
            // A finished purchase can change IsPurchased, so the shop button is recomputed on each
            // one.
            IAPManager.Instance.OnPurchaseFinished += HandlePurchaseFinishedEvent;

            UpdateIAP();
        }

        protected override void OnDisable()
        {
            base.OnDisable();

            EventSystem.Instance.RemoveListener<NetworkReachabilityEvent>(HandleNetworkReachabilityEvent);
            IAPManager.Instance.OnPurchaseFinished -= HandlePurchaseFinishedEvent;
        }

        void Update()
        {
            // Escape acts as the home button only while no dialog is open; the null argument is
            // ignored by the handler.
            if (UnityEngine.Input.GetKeyDown(KeyCode.Escape) && !MenuManager.Instance.IsAnyDialogActive)
            {
                UGUIEventListener.Get(homeButton).OnPointerClick(null);
            }

            // Negative once the spin is due.
            TimeSpan time = LocalPlayer.Instance.Record.NextSpinTime - DateTime.Now;
            // The clock shows while at least one second remains; with 0.5 s left it is already
            // hidden and the effect on, yet the click handler still waits until the time reaches
            // 0.
            clock.gameObject.SetActive(time.TotalSeconds >= 1);
            dailySpinEffect.SetActive(!clock.gameObject.activeSelf);

            // The countdown text is only rewritten while it is visible.
            if (dailySpinTimerText.gameObject.activeInHierarchy)
                dailySpinTimerText.text = time.ToDynamicTimeString("D");
        }

        /// <summary>
        /// Called when an in-game item is collected to update its counter and image.
        /// </summary>
        public void ShowItemCollect(ItemSettings item)
        {
            // Food is tested first, so an item with both components counts as food; an item with
            // neither changes nothing.
            if (item.GetComponent<FoodComponent>())
            {
                // The count is read back from the player, so three held items show as "x3".
                FoodNumberText.text = "x" + LocalPlayer.Instance.GetNumberOfItems(item);
                FoodImage.ApplySprite(item.Image, true, false);
            }
            else if (item.GetComponent<TreatComponent>())
            {
                TreatNumberText.text = "x" + LocalPlayer.Instance.GetNumberOfItems(item);
                TreatImage.ApplySprite(item.Image, true, false);
            }
        }


        void UpdateIAP()
        {
            bool buttonsActive = false;

            // An empty array, or one with every item hidden or purchased, leaves the button off.
            var itemArray = IAPItemDatabase.GetArrayOfItems();
            foreach (var item in itemArray)
            {
                // If we have something to purchase, set the button to active.
                if (item.DisplayInShop && !item.IsPurchased)
                {
                    buttonsActive = true;
                    break;
                }
            }

            iapButton.SetActive(buttonsActive);
        }

        void HandleHomeButtonClickEvent(GameObject button)
        {
            // Input is disabled first so that repeated clicks cannot start a second shutdown.
            SetInteractable(false);

            MenuManager.Instance.DeactivateMenu(this);

            // Shutdown, menu switch and hiding the mask all run in the callback passed to the
            // shutter mask, in that order.
            UIShutterMask.Instance.Show(null, () =>
            {
                LocalPlayer.Instance.Shutdown();

                MenuManager.Instance.ActivateMenu("MainMenu", null, MenuDeactivationType.Deactivate);

                UIShutterMask.Instance.Hide();
            }, true);
        }

        void HandleCycleDayButtonClickEvent(GameObject button)
        {
            LocalPlayer.Instance.TryCycleDay();
        }

        void HandleOptionsButtonClickEvent(GameObject button)
        {
            UIOptionsDialog.Instance.Show();
        }

        void HandleDailySpinButtonClickEvent(GameObject button)
        {
            TimeSpan time = LocalPlayer.Instance.Record.NextSpinTime - DateTime.Now;
            // Clicks before the spin is due do nothing.
            if (time.TotalSeconds <= 0)
            {
                UIDailySpinDialog.Instance.Show();
            }
        }

        void HandleIAPButtonClickEvent(GameObject button)
        {
            // The shop opens only when the store is connected and the device reports some network
            // reachability.
            bool connect = Application.internetReachability != NetworkReachability.NotReachable;

            if (IAPManager.Instance.IsConnected && connect)
            {
                UIIAPShopDialog.Instance.Show(null, () =>
                {
                    // The queue is emptied completely; animal types with no matching building are
                    // dropped without a record.
                    var queue = LocalPlayer.Instance.Record.NewAnimalTypes;
                    List<EnclosureRecord> records = new List<EnclosureRecord>();

                    while (queue.Count > 0)
                    {
                        AnimalType animalType = queue.Dequeue();
                        BuildingController bController;

                        if (BuildingManager.TryGetBuilding(animalType, out bController))
                        {
                            // Takes the first enclosure that is both empty and unlocked in that
                            // building.
                            records.Add(bController.Record.FindFirst(e => e.IsEmpty && e.IsUnlocked));
                        }
                    }
                    // Missions start only when at least one enclosure was gathered.
                    if (records.Count > 0)
                        Coroutine.Create(MissionManager.Instance.StartMissions(LocalPlayer.Instance, records), true, null);
                });
            }
            else
            {
                // The callback given to the message box retries the store connection.
                UIMessageBoxYesNoDialog.Instance.Show("NoConnection.TitleIAP", "NoConnection.Message", UIMessageBoxYesNoDialog.MessageBoxButtons.Yes,
                    () => IAPManager.Instance.TryConnect());
            }
        }

        private void HandleNetworkReachabilityEvent(NetworkReachabilityEvent ev)
        {
            // Try to reconnect
            if (!IAPManager.Instance.IsConnected)
            {
                IAPManager.Instance.TryConnect();
            }
        }

        private void HandlePurchaseFinishedEvent(bool success, string sku, bool restored)
        {
            UpdateIAP();
        }

        #endregion
    }
}

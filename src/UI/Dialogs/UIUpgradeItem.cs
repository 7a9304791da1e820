/*
 * Renders one upgrade state as a row: its cost, localized name, icon and one reward line per line
 * of the localized description. UpdateData also picks the lock, unlock or upgrade look from the
 * building's state records. UpdateData stores the building record and the upgrade state, which the
 * click handler later reads. OnReturnedToPool clears them and the click listener. A click checks
 * CanUpgradeBuilding again and, only on NoError, hides the upgrade dialog and opens the level-up
 * dialog for this state.
 */
using elbeRo;
using UnityEngine;
using UnityEngine.UI;
using elbeRo.UI.UGUI;
using PetHotel.Extensions;
using PetHotel.GameLogic.World.Buildings;
using PetHotel.GameLogic.World.Buildings.Statemachine;
using elbeRo.Graphs;
using elbeRo.Extensions;
using PetHotel.GameLogic.Player;
using UnityEngine.EventSystems;

// ReSharper disable once CheckNamespace
namespace PetHotel.UI.Dialogs
{
    [AddComponentMenu("PetHotel/UI/Dialogs/UI: UpgradeItem")]
    public sealed class UIUpgradeItem : CachedMonoBehaviour, IPointerClickHandler
    {
        #region Serialized Fields & Properties
        [Header("Buttons")]
        [SerializeField, VerifyNotNull]
        private GameObject upgradeButton;

        [SerializeField, VerifyNotNull]
        private GameObject purchaseButton;

        [Header("Images")]
        [SerializeField, VerifyNotNull]
        private Image iconImage;

        [Header("Texts")]
        [SerializeField, VerifyNotNull]
        private Text titleText;

        [SerializeField, VerifyNotNull]
        private Text costsText;

        [Header("Unlocking")]
        [SerializeField]
        private Color unlockedColor;

        [SerializeField]
        private Color lockedColor;

        [SerializeField]
        private Color upgradeColor;

        [SerializeField, VerifyNotNull]
        private Image backgroundImage;

        [SerializeField, VerifyNotNull]
        private GameObject unlocked;

        [SerializeField, VerifyNotNull]
        private GameObject locked;

        [Header("Reward")]
        [SerializeField, VerifyNotNull]
        private GameObject rewardItemPrefab;

        [SerializeField, VerifyNotNull]
        private LayoutGroup rewardLayoutGroup;

        [Header("Sound")]
        [SerializeField, VerifyNotNull]
        private AudioObject purchaseSound;

        [Header("Upgrade Button State")]
        [SerializeField, VerifyNotNull]
        private Sprite defaultBackground;

        [SerializeField, VerifyNotNull]
        private Sprite disabledBackground;
        	
        public UpgradeState UpgradeState { get; private set; }
        
        public BuildingRecord BuildingRecord { get; private set; }

        public GameObject UpgradeButton => this.upgradeButton;
        #endregion

        #region MonoBehaviour
        protected override void Awake()
        {
            base.Awake();
            
            // Removing before adding keeps at most one subscription of the handler on the button.
            UGUIEventListener.Get(this.UpgradeButton).onPointerClick -= this.HandlePointerClickEvent;
            UGUIEventListener.Get(this.UpgradeButton).onPointerClick += this.HandlePointerClickEvent;

            this.rewardItemPrefab.SetActive(false);
            this.purchaseButton.SetActive(false);
        }
        #endregion

        public void UpdateData(BuildingRecord buildingRecord, UpgradeState upgradeState)
        {
            this.UpgradeState = upgradeState;
            this.BuildingRecord = buildingRecord;

            this.costsText.text = upgradeState.Costs.ToCredits();
            this.titleText.text = Localizer.Get(upgradeState.UpgradeName);

            // Hidden by default. It stays hidden when no state record exists or no related state
            // record is found.
            this.UpgradeButton.SetActive(false);

            var buildingSettings = buildingRecord.GetRuntimeSettings();

            UpgradeStateRecord stateRecord;
            if (buildingRecord.TryGetUpgradeStateRecord(upgradeState, out stateRecord))
            {
                this.unlocked.SetActive(stateRecord.Unlocked);
                this.locked.SetActive(!stateRecord.Unlocked);
                this.backgroundImage.color = stateRecord.Unlocked ? this.unlockedColor : this.lockedColor;

                // The nearest other UpgradeState reached by the bottom-up breadth-first search
                // from this state in the runtime settings graph.
                var nextLevelState = (UpgradeState)buildingSettings.BreadthFirstBottomUp(upgradeState, s => s is UpgradeState && (UpgradeState)s != upgradeState);
                UpgradeStateRecord nextLevelRecord;

                if (nextLevelState && buildingRecord.TryGetUpgradeStateRecord(nextLevelState, out nextLevelRecord))
                {
                    this.UpgradeButton.SetActive(nextLevelRecord.Unlocked && !stateRecord.Unlocked);
                    // When the found state is unlocked and this one is locked, the row gets the
                    // upgrade color and a visible button. Otherwise the color follows this state
                    // alone.
                    this.backgroundImage.color = nextLevelRecord.Unlocked && !stateRecord.Unlocked ? this.upgradeColor : stateRecord.Unlocked ? this.unlockedColor : this.lockedColor;

                    // The lock marker shows only when both this state and the found state are
                    // locked.
                    this.locked.SetActive(!nextLevelRecord.Unlocked && !stateRecord.Unlocked);
                }
            }

            var upgradeDescription = Localizer.Get(upgradeState.UpgradeDescription);
            // Splits on '\n', one reward row per line. An empty description still yields one row
            // with empty text.
            var lines = upgradeDescription.Split('\n');

            this.iconImage.ApplySprite(upgradeState.Image);

            this.rewardLayoutGroup.ClearItems<UIUpgradeRewardItem>();
            for (var i = 0; i < lines.Length; i++)
            {
                var go = GameObjectPool.Instantiate(this.rewardItemPrefab, this.rewardLayoutGroup.transform);
                go.SetActive(true);
                
                var item = go.GetComponent<UIUpgradeRewardItem>();
                item.UpdateData(lines[i]);
            }

            var upgradeError = LocalPlayer.Instance.Record.CanUpgradeBuilding(this.BuildingRecord, this.UpgradeState);
            // The sprite mirrors the same check the click runs, but the button is never disabled
            // here.
            upgradeButton.GetComponent<Image>().ApplySprite(upgradeError == UpgradeError.NoError ? this.defaultBackground : this.disabledBackground);
        }
        
        #region Event Handling
        private void HandlePointerClickEvent(GameObject button)
        {
            var upgradeError = LocalPlayer.Instance.Record.CanUpgradeBuilding(this.BuildingRecord, this.UpgradeState);
            // Only NoError acts. Every other error leaves the row and the dialog unchanged.
            switch (upgradeError)
            {
                case UpgradeError.NoError:
                {
                    AudioManager.Play(this.purchaseSound);
                
                    // Opening the level-up dialog is handed to Hide as its callback, not called
                    // directly.
                    MonoBehaviourSingleton<UIUpgradeDialog>.Instance.Hide(() =>
                    {
                        MonoBehaviourSingleton<UILevelUpDialog>.Instance.Show(this.BuildingRecord, this.UpgradeState);
                    });
                    break;
                }
            }
        }
        #endregion

        #region IPooledObject
        /// <summary>
        /// Drops the listener and both references, so a pooled row keeps no link to a previous
        /// building.
        /// </summary>
        private void OnReturnedToPool()
        {
            UGUIEventListener.Get(this.UpgradeButton).onPointerClick -= this.HandlePointerClickEvent;
            this.UpgradeState = null;
            this.BuildingRecord = null;
        }
        #endregion

        #region IPointerClickHandler
        public void OnPointerClick(PointerEventData eventData)
        {
        }
        #endregion
    }
}

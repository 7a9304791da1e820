/*
 * Lists one building's upgrade states as pooled rows, sorted by level, and scrolls to the highest
 * row that is already unlocked or can be upgraded. Show stores the building record and calls
 * ShowInternal. UpdateDataInternal rebuilds every row from the building runtime's statemachine.
 * While enabled, the dialog listens for BuildingUpgradeEvent and refreshes only when the event
 * concerns the shown building.
 */
using elbeRo;
using PetHotel.Events.World;
using UnityEngine;
using UnityEngine.UI;
using elbeRo.Extensions;
using PetHotel.GameLogic.World.Buildings;
using PetHotel.GameLogic.World.Buildings.Statemachine;
using elbeRo.Statemachine;
using PetHotel.Extensions;

namespace PetHotel.UI.Dialogs
{
    [AddComponentMenu("PetHotel/UI/Dialogs/UI: Upgrade Dialog")]
    public sealed class UIUpgradeDialog : AbstractDialog<UIUpgradeDialog>
    {
        #region Serialized Fields & Properties
        [SerializeField, VerifyNotNull]
        private GameObject upgradeItemPrefab;

        [SerializeField, VerifyNotNull]
        private LayoutGroup layoutGroup;

        #endregion

        #region Fields
        private BuildingRecord currentBuilding;
        #endregion

        #region AbstractDialog
        protected override void OnAwake()
        {
            base.OnAwake();

            // Keeps the in-scene template hidden. Each clone is switched on after it is
            // instantiated.
            this.upgradeItemPrefab.SetActive(false);
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            
            Singleton<EventSystem>.Instance.AddListener<BuildingUpgradeEvent>(this.HandleBuildingUpgradeEvent);
        }

        private void OnDisable()
        {
            Singleton<EventSystem>.Instance.RemoveListener<BuildingUpgradeEvent>(this.HandleBuildingUpgradeEvent);
        }
        #endregion

        #region Interface
        public GameObject GetUpgradeButton(int index)
        {
            // Only active rows are returned, in hierarchy order. An index at or past the row count
            // yields null.
            var upgradeItems = GetComponentsInChildren<UIUpgradeItem>();
            return upgradeItems.Length > index ? upgradeItems[index].UpgradeButton : null;
        }

        public void Show(BuildingRecord buildingRecord)
        {
            this.currentBuilding = buildingRecord;

            this.ShowInternal();
        }
        #endregion

        #region AbstractDialog
        protected override void UpdateDataInternal()
        {
            // Clears the old rows first, so a repeated refresh does not stack duplicates.
            this.layoutGroup.ClearItems<UIUpgradeItem>();

            var buildingRuntime = this.currentBuilding.GetRuntime();
            if (buildingRuntime)
            {
                var upgradeStates = buildingRuntime.BuildingStatemachine.UpgradeStates;
                // Sorted ascending by Level, so the rows appear lowest level first.
                upgradeStates.Sort((a, b) => a.Level.CompareTo(b.Level));

                Transform scorllTo = null;
                for (var i = 0; i < upgradeStates.Count; i++)
                {
                    var upgradeState = upgradeStates[i];
                    
                    var go = GameObjectPool.Instantiate(this.upgradeItemPrefab, this.layoutGroup.transform);
                    go.SetActive(true);

                    var upgradeItem = go.GetComponent<UIUpgradeItem>();
                    upgradeItem.UpdateData(this.currentBuilding, upgradeState);

                    // Each qualifying row overwrites the previous one. After the ascending loop,
                    // this holds the highest-level unlocked or upgradeable row, or null when none
                    // qualifies.
                    scorllTo = this.currentBuilding.IsUpgradeUnlocked(upgradeState) || this.currentBuilding.CanBeUpgraded(upgradeState) ? go.transform : scorllTo;
                }

                // Deferred to the end of the frame, after the freshly spawned rows exist in the
                // layout.
                Coroutine.WaitForEndOfFrame(() =>
                {
                    if (scorllTo)
                    {
                        var scrollRect = this.layoutGroup.GetComponentInParent<ScrollRect>();
                        // Sibling index over the last index, for example the 3rd of 5 rows gives
                        // 2 / 4 = 0.5, and the last row gives 1.
                        var normalizedPosition = (float)scorllTo.GetSiblingIndex() / Mathf.Max(1, this.layoutGroup.transform.childCount - 1);
                        // The row list scrolls horizontally. 0 is the first row and 1 is the last.
                        scrollRect.horizontalNormalizedPosition = normalizedPosition;
                    }
                });
            }
        }
        #endregion

        #region Event Handling
        private void HandleBuildingUpgradeEvent(BuildingUpgradeEvent @event)
        {
            // Compares by reference, so upgrade events for other buildings are ignored.
            if (@event.Building == this.currentBuilding)
            {
                this.UpdateData();
            }
        }
        #endregion
    }
}

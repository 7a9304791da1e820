namespace PetHotel.GameLogic.World.Buildings.Statemachine.Conditions
{
    using elbeRo.Graphs;
    using UnityEngine;

    /// <summary>
    /// A condition that checks if the specified upgrade state is unlocked
    /// </summary>
    [AddComponentMenu("PetHotel/Is UpgradeState Unlocked")]
    public class IsUpgradeStateUnlocked : AbstractCondition
    {
        /// <summary>
        /// The name of the state to check, can be derived from another state
        /// </summary>
        [SerializeField]
        [HideInInspector]
        private string stateName;

        /// <summary>
        /// Cache for the name-hash
        /// </summary>
        private int nameHash;

        /// <summary>
        /// The value to check for
        /// </summary>
        [HideInInspector]
        [SerializeField]
        private bool unlocked = true;

        /// <inheritdoc />
        protected override void OnEnable()
        {
            base.OnEnable();
            // The hash is taken once on enable, so a later change to stateName has no effect until
            // the next enable.
            this.nameHash = GraphUtilities.StringToHash(this.stateName);
        }

        /// <inheritdoc />
        public override bool Validate()
        {
            BuildingRuntime runtime = this.Runtime;
            UpgradeStateRecord record = null;
            // No record for the hash counts as false for both expected values, so "not locked" is
            // not true when the record is missing.
            if (runtime.Record.TryGetUpgradeStateRecord(this.nameHash, out record))
            {
                return record.Unlocked == this.unlocked;
            }

            return false;
        }
    }
}

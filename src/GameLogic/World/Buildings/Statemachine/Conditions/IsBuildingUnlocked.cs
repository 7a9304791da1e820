namespace PetHotel.GameLogic.World.Buildings.Statemachine.Conditions
{
    using UnityEngine;

    /// <summary>
    /// A condition that checks if the building is unlocked
    /// </summary>
    [AddComponentMenu("PetHotel/Is Building Unlocked")]
    public class IsBuildingUnlocked : AbstractCondition
    {
        /// <summary>
        /// The unlocked value to validate
        /// </summary>
        [SerializeField]
        [HideInInspector]
        private bool unlocked = true;

        /// <inheritdoc />
        public override bool Validate()
        {
            BuildingRuntime runtime = this.Runtime;
            // Checks the building record against the expected value, so the condition can also
            // test for locked when unlocked is false.
            return runtime.Record.IsUnlocked == this.unlocked;
        }
    }
}

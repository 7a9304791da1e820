namespace PetHotel.GameLogic.World.Buildings.Statemachine.Conditions
{
    using elbeRo.Statemachine;
    using UnityEngine;

    /// <summary>
    /// The base for every condition. Includes a reference to the building runtime.
    /// </summary>
    [AddComponentMenu("")]
    public abstract class AbstractCondition : elbeRo.Statemachine.Conditions.SerializedCondition, IBuildingStatemachineCondition
    {
        /// <inheritdoc />
        public BuildingRuntime Runtime
        {
            // Uses the same cast chain as the action base; if any step is not the expected type,
            // it yields null and the next access throws.
            get { return ((this.Parent.ParentStatemachine as BuildingStatemachine).Controller as StatemachineController).Runtime as BuildingRuntime; }
        }
    }
}

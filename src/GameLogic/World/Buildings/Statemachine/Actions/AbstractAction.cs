namespace PetHotel.GameLogic.World.Buildings.Statemachine.Actions
{
    using elbeRo.Statemachine;
    using PetHotel.GameLogic.Shared.Statemachine.Actions;

    /// <summary>
    /// The base for every action. Includes a reference to the building runtime.
    /// </summary>
    public abstract class AbstractAction : AbstractBlockingAction, IBuildingStatemachineAction
    {
        /// <inheritdoc />
        public BuildingRuntime Runtime
        {
            // Walks from the parent state to its statemachine, then the controller, then the
            // runtime. Each step is an "as" cast, so a parent of another type gives null here and
            // the next member access throws.
            get { return ((this.Parent.ParentStatemachine as BuildingStatemachine).Controller as StatemachineController).Runtime as BuildingRuntime; }
        }
    }
}

namespace PetHotel.GameLogic.World.Buildings.Statemachine.Actions
{
    using elbeRo.Statemachine;

    /// <summary>
    /// An action that only runs inside a building statemachine, because it works on the building
    /// runtime (its record and controller).
    /// </summary>
    public interface IBuildingStatemachineAction : IStatemachineAction
    {
        /// <summary>Gets the building runtime the action runs in.</summary>
        BuildingRuntime Runtime { get; }
    }
}

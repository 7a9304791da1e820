namespace PetHotel.GameLogic.World.Buildings.Statemachine.Conditions
{
    using elbeRo.Statemachine.Conditions;

    /// <summary>
    /// A condition that only runs inside a building statemachine, because it reads the building
    /// runtime (its record).
    /// </summary>
    public interface IBuildingStatemachineCondition : IStatemachineCondition
    {
        /// <summary>Gets the building runtime the condition is evaluated in.</summary>
        BuildingRuntime Runtime { get; }
    }
}

namespace PetHotel.GameLogic.Shared.Statemachine.Conditions
{
    using elbeRo.Statemachine.Conditions;

    /// <summary>
    /// Marks a condition that fits every statemachine of the game (buildings and minigames), because
    /// it needs nothing from a particular runtime.
    /// </summary>
    public interface ISharedCondition : IStatemachineCondition
    {
    }
}

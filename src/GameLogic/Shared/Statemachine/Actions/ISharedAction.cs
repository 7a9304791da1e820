namespace PetHotel.GameLogic.Shared.Statemachine.Actions
{
    using elbeRo.Statemachine;

    /// <summary>
    /// Marks an action that fits every statemachine of the game (buildings and minigames), because it
    /// needs nothing from a particular runtime.
    /// </summary>
    public interface ISharedAction : IStatemachineAction
    {
    }
}

namespace PetHotel.GameLogic.Shared.Statemachine.Actions
{
    using elbeRo.Statemachine;

    /// <summary>
    /// The base of the game's state actions. A blocking action does all of its work inside
    /// OnStateEnter, before the runtime raises the state's enter event or checks its transitions, so
    /// the state is only left once the action is done. Subclasses override OnStateEnter and call the
    /// base first.
    /// </summary>
    public abstract class AbstractBlockingAction : SerializedAction
    {
    }
}

/*
 * A building statemachine transition that limits which condition types it can hold.
 */
namespace PetHotel.GameLogic.World.Buildings.Statemachine
{
    using System;
    using elbeRo.Statemachine;
    using elbeRo.Statemachine.Conditions;

    /// <summary>
    /// The Transition class
    /// </summary>
    public class Transition : SerializedTransition
    {
        /// <inheritdoc />
        public override Type[] ConditionTypes
        {
            // Accepts generic, building-specific and shared conditions; a new array is built on
            // each read.
            get { return new Type[] {typeof(IStatemachineCondition), typeof(PetHotel.GameLogic.World.Buildings.Statemachine.Conditions.IBuildingStatemachineCondition), typeof(PetHotel.GameLogic.Shared.Statemachine.Conditions.ISharedCondition)}; }
        }
    }
}

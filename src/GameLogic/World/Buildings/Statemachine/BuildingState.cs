/*
 * A statemachine state for buildings that exposes its parent as a building statemachine and limits
 * which action types it accepts.
 */
namespace PetHotel.GameLogic.World.Buildings.Statemachine
{
    using System;
    using elbeRo.Statemachine;

    /// <inheritdoc />
    public class BuildingState : SerializedState
    {
        /// <summary>
        /// Gets the Statemachine.
        /// </summary>
        public BuildingStatemachine StateMachine
        {
            // Null when the parent is not a BuildingStatemachine.
            get { return this.Parent as BuildingStatemachine; }
        }

        /// <inheritdoc />
        public override Type[] ActionTypes
        {
            // Accepts generic, building-specific and shared actions; a new array is built on each
            // read.
            get { return new Type[] {typeof(IStatemachineAction), typeof(Actions.IBuildingStatemachineAction), typeof(PetHotel.GameLogic.Shared.Statemachine.Actions.ISharedAction)}; }
        }
    }
}

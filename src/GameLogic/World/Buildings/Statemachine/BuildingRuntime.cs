namespace PetHotel.GameLogic.World.Buildings.Statemachine
{
    using elbeRo.Statemachine;
    using UnityEngine;

    /// <summary>
    /// The runtime for a building
    /// </summary>
    public class BuildingRuntime : StatemachineRuntime
    {
        /// <summary>
        /// Creates a new building runtime and sets the record.
        /// </summary>
        /// <param name="controller">Reference to the controller</param>
        /// <param name="record">The record</param>
        public BuildingRuntime(BuildingSettings controller, BuildingRecord record)
            : base(controller)
        {
            // Start and SetState read Record without a null check. A null record only skips the
            // parameter setup here and fails later.
            this.Record = record;
            if (this.Record != null)
            {
                // Parameters saved on the record are put back into the controller as soon as the
                // runtime is built.
                this.Controller.InitializeParameters(record.Parameters);
            }
        }

        /// <summary>
        /// Gets the building statemachine
        /// </summary>
        public BuildingStatemachine BuildingStatemachine
        {
            get { return this.Statemachine as BuildingStatemachine; }
        }

        /// <summary>
        /// Gets the building settings
        /// </summary>
        public BuildingSettings BuildingInstance
        {
            get { return this.Controller as BuildingSettings; }
        }

        /// <summary>
        /// Gets the record
        /// </summary>
        public BuildingRecord Record { get; private set; }

        /// <inheritdoc />
        public override void Start()
        {
            // A hash of 0 means no state has been saved, so the default start runs.
            if (this.Record.CurrentStateUniqueHash != 0)
            {
                BuildingState state = this.Statemachine.FindNode(this.Record.CurrentStateUniqueHash) as BuildingState;
                if (state)
                {
                    // SetState also writes the state back to the record. The time is reset to 0 so
                    // a restored state starts from zero elapsed time.
                    this.SetState(state);
                    this.time = 0;
                    return;
                }

                // If the saved hash matches no node, the warning is logged and the runtime falls
                // back to the default start state.
                Debug.LogWarning("Can not find saved quest state of hash " + this.Record.CurrentStateUniqueHash);
            }

            base.Start();
        }

        /// <inheritdoc />
        public override void SetState(elbeRo.Statemachine.IState state)
        {
            base.SetState(state);
            // Every state change is saved to the record. A state that is not a BuildingState is
            // passed on as null.
            this.Record.SetState(state as BuildingState);
        }
    }
}

namespace PetHotel.GameLogic.World.Buildings.Statemachine.Actions
{
    using elbeRo.Statemachine;
    using UnityEngine;

    /// <summary>
    /// An action that changes the building models.
    /// </summary>
    [AddComponentMenu("PetHotel/Set Model")]
    public sealed class SetModel : AbstractAction
    {
        /// <summary>
        /// The model to set
        /// </summary>
        [SerializeField]
        private GameObjectParameter model;

        /// <summary>
        /// The result
        /// </summary>
        [SerializeField]
        [Parameter(Optional = true)]
        private GameObjectParameter result;

        /// <summary>
        /// The visual effect
        /// </summary>
        [SerializeField]
        private GameObject effect;

        /// <inheritdoc />
        public override void OnStateEnter()
        {
            base.OnStateEnter();
            BuildingRuntime runtime = this.Runtime;
            // Without a live controller nothing happens at all: no effect is shown and the result
            // parameter is left unchanged.
            if (runtime.Record.Controller)
            {
                if (this.effect)
                {
                    // The effect is spawned before the model swap and is parented to the building
                    // transform.
                    GameObjectPool.Instantiate(this.effect, runtime.Record.Controller.Building.transform);
                }

                // Writes the value that the controller's SetModel returns into the result
                // parameter, so later actions can use it. The result parameter is marked optional.
                this.result.Value = runtime.Record.Controller.SetModel(this.model.Value);
            }
        }
    }
}

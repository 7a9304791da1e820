namespace PetHotel.GameLogic.World.Buildings.Statemachine.Actions.Enclosure
{
    using UnityEngine;

    /// <summary>
    /// The base for each action that can be run for a specific enclosure.
    /// </summary>
    public abstract class AbstractEnclosureAction : AbstractAction
    {
        /// <summary>
        /// Reference to the settings this action runs on
        /// </summary>
        [SerializeField]
        [HideInInspector]
        protected EnclosureSettings enclosure;
    }
}

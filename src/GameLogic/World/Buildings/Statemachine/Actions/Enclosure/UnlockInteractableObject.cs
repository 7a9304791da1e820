/*
 * When a building statemachine state is entered, finds the local player's record for the
 * configured enclosure, gets the record for the configured interactable object inside it and sets
 * that record unlocked. If the object record has a controller, the optional effect is spawned at
 * the interactable object's transform.
 */
namespace PetHotel.GameLogic.World.Buildings.Statemachine.Actions.Enclosure
{
    using PetHotel.GameLogic.Player;
    using UnityEngine;

    /// <summary>
    /// Unlocks an interactable object in an enclosure.
    /// </summary>
    [AddComponentMenu("PetHotel/Enclosure/Unlock Interactable Object")]
    public sealed class UnlockInteractableObject : AbstractEnclosureAction
    {
        /// <summary>
        /// The interactable object settings in the enclosure
        /// </summary>
        [HideInInspector]
        [SerializeField]
        private InteractableObjectSettings interactableObject;

        /// <summary>
        /// The visual effect
        /// </summary>
        [SerializeField]
        private GameObject effect;

        /// <inheritdoc />
        public override void OnStateEnter()
        {
            base.OnStateEnter();
            // Both the enclosure and the object must be assigned, otherwise entering the state
            // does nothing.
            if (this.enclosure && this.interactableObject)
            {
                EnclosureRecord enclosureRecord = LocalPlayer.Instance.Record.Buildings.FindFirstEnclosure(b => b.Settings == this.enclosure);
                // If the player has no record for this enclosure, the object is not unlocked
                // either.
                if (enclosureRecord)
                {
                    InteractableObjectRecord record = enclosureRecord.LoadOrCreateInteractableObject(interactableObject);
                    if (record)
                    {
                        record.IsUnlocked = true;
                        // The unlock is kept even when no effect plays because the effect or the
                        // controller is missing.
                        if (this.effect && record.Controller)
                        {
                            InteractableObject controller = record.Controller.InteractableObject;
                            GameObjectPool.Instantiate(this.effect, controller.transform);
                        }
                    }
                }
            }
        }
    }
}

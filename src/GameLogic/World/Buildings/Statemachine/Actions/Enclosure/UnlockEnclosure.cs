/*
 * When a building statemachine state is entered, marks the local player's saved record for the
 * configured enclosure as unlocked and, if that record has a controller, spawns the optional
 * effect at the enclosure's transform.
 */
namespace PetHotel.GameLogic.World.Buildings.Statemachine.Actions.Enclosure
{
    using PetHotel.GameLogic.Player;
    using UnityEngine;

    /// <summary>
    /// Unlocks the enclosure.
    /// </summary>
    [AddComponentMenu("PetHotel/Enclosure/Unlock")]
    public sealed class UnlockEnclosure : AbstractEnclosureAction
    {
        /// <summary>
        /// The visual effect
        /// </summary>
        [SerializeField]
        private GameObject effect;

        /// <inheritdoc />
        public override void OnStateEnter()
        {
            base.OnStateEnter();
            // With no enclosure assigned, entering the state does nothing.
            if (this.enclosure)
            {
                // Only the first record whose settings match is changed; if none matches, nothing
                // is unlocked.
                EnclosureRecord record = LocalPlayer.Instance.Record.Buildings.FindFirstEnclosure(b => b.Settings == this.enclosure);
                if (record)
                {
                    record.IsUnlocked = true;
                    // The record stays unlocked even when no effect plays because the effect or
                    // the controller is missing.
                    if (this.effect && record.Controller)
                    {
                        GameObjectPool.Instantiate(this.effect, record.Controller.Enclosure.transform);
                    }
                }
            }
        }
    }
}

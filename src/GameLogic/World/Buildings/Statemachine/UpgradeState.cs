namespace PetHotel.GameLogic.World.Buildings.Statemachine
{
    using elbeRo.Attributes;
    using UnityEngine;

    /// <summary>
    /// A <see cref="BuildingState"/> with numerous upgrade types
    /// </summary>
    public sealed class UpgradeState : BuildingState
    {
        /// <summary>
        /// The level
        /// </summary>
        [HideInInspector]
        [SerializeField]
        private int level;

        /// <summary>
        /// The costs
        /// </summary>
        [HideInInspector]
        [SerializeField]
        private int costs;

        /// <summary>
        /// The full costs
        /// </summary>
        [HideInInspector]
        [SerializeField]
        private int costsFull;

        /// <summary>
        /// The image after the upgrade
        /// </summary>
        [HideInInspector]
        [Preview(typeof(Sprite))]
        [SerializeField]
        private Sprite image;

        /// <summary>
        /// The name of the upgrade
        /// </summary>
        [SerializeField]
        [HideInInspector]
        private string upgradeName;

        /// <summary>
        /// The description of the upgrade
        /// </summary>
        [SerializeField]
        [HideInInspector]
        private string upgradeDescription;

        /// <summary>
        /// Is the building unlocked yet?
        /// </summary>
        [HideInInspector]
        [SerializeField]
        private bool unlocked;

        /// <summary>
        /// Gets the costs to reach this state
        /// </summary>
        public int Costs
        {
            // The costsFull field has no getter in this class.
            get { return this.costs; }
        }

        /// <summary>
        /// Gets the image to show after the upgrade
        /// </summary>
        public Sprite Image
        {
            get { return this.image; }
        }

        /// <summary>
        /// Gets the name of this upgrade
        /// </summary>
        public string UpgradeName
        {
            get { return this.upgradeName; }
        }

        /// <summary>
        /// Gets the description of this upgrade
        /// </summary>
        public string UpgradeDescription
        {
            get { return this.upgradeDescription; }
        }

        /// <summary>
        /// Gets the level
        /// </summary>
        public int Level
        {
            get { return this.level; }
        }

        /// <summary>
        /// This state unlocks the building
        /// </summary>
        public bool Unlocked
        {
            // Set on the state asset itself; the saved progress is kept in UpgradeStateRecord.
            get { return this.unlocked; }
        }
    }
}

namespace PetHotel.GameLogic.World.Buildings
{
    using System;
    using elbeRo;
    using UnityEngine;

    /// <summary>
    /// Data about the available upgrades for a building
    /// </summary>
    [Serializable]
    public class UpgradeData
    {
        /// <summary>
        /// The costs of the upgrade
        /// </summary>
        [SerializeField]
        private int costs;

        /// <summary>
        /// The SKU
        /// </summary>
        [SerializeField]
        private string sku;

        /// <summary>
        /// The description
        /// </summary>
        [SerializeField]
        [VerifyLocalizationAvailable]
        [LocalizedString]
        private string description;

        /// <summary>
        /// Gets the sku
        /// </summary>
        public string Sku
        {
            // Fields are serialized by Unity only; this class has no DataContract.
            get { return this.sku; }
        }

        /// <summary>
        /// Gets the description
        /// </summary>
        public string Description
        {
            // A localization key, checked in the editor to be available.
            get { return this.description; }
        }

        /// <summary>
        /// Gets the costs
        /// </summary>
        public int Costs
        {
            get { return this.costs; }
        }
    }
}

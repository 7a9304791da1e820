namespace PetHotel.GameLogic.World.Buildings.Statemachine
{
    using System;
    using System.Runtime.Serialization;
    using UnityEngine;

    /// <summary>
    /// The record for an upgrade state
    /// </summary>
    [Serializable]
    [DataContract]
    public class UpgradeStateRecord
    {
        /// <summary>
        /// The unique hash
        /// </summary>
        [SerializeField]
        [DataMember]
        private int uniqueHash;

        /// <summary>
        /// If its unlocked or not
        /// </summary>
        [SerializeField]
        [DataMember]
        private bool unlocked;

        /// <summary>
        /// Initializes a new instance of the <see cref="UpgradeStateRecord"/> class.
        /// </summary>
        /// <param name="uniqueHash">The unique hash.</param>
        /// <param name="unlocked">unlocked or not</param>
        public UpgradeStateRecord(int uniqueHash, bool unlocked)
        {
            this.uniqueHash = uniqueHash;
            this.unlocked = unlocked;
        }

        /// <summary>
        /// Gets the unique hash
        /// </summary>
        [IgnoreDataMember]
        public int UniqueHash
        {
            // Matches the state name hash that IsUpgradeStateUnlocked looks up.
            get { return this.uniqueHash; }
        }

        /// <summary>
        /// Gets and sets the unlocked flag
        /// </summary>
        [IgnoreDataMember]
        public bool Unlocked
        {
            // The property is ignored for serialization; only the private fields are written.
            get { return this.unlocked;  }
            set { this.unlocked = value; }
        }
    }
}

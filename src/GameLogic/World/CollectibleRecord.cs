namespace PetHotel.GameLogic.World
{
    using System;
    using System.Runtime.Serialization;
    using elbeRo.Serialization;
    using PetHotel.GameLogic.Items;
    using PetHotel.GameLogic.World.Buildings;
    using UnityEngine;

    /// <summary>
    /// A record representing a collectible
    /// </summary>
    [Serializable]
    [DataContract]
    public sealed class CollectibleRecord : SerializedUnique
    {
        /// <summary>
        /// The ItemRecord. Contains the definition of the item, and the settings id.
        /// </summary>
        [DataMember]
        [SerializeField]
        private ItemRecord itemRecord;

        /// <summary>
        /// The spawnpoint GUID, used to apply position and rotation.
        /// </summary>
        [DataMember]
        [SerializeField]
        private string spawnpointSettingsId;

        /// <summary>
        /// The position, if no spawnpoint was specified.
        /// </summary>
        [DataMember]
        [SerializeField]
        private SerializedVector3 position;

        /// <summary>
        /// The rotation, if no spawnpoint was specified.
        /// </summary>
        [DataMember]
        [SerializeField]
        private SerializedQuaternion rotation;

        /// <summary>
        /// If it should be collected as soon as its spawned.
        /// </summary>
        [DataMember]
        [SerializeField]
        private bool autoCollect;

        /// <summary>
        /// Initializes a new instance of the <see cref="CollectibleRecord"/> class.
        /// </summary>
        /// <param name="spawnpoint">The spawnpoint to apply for position and rotation</param>
        /// <param name="itemRecord">The item record</param>
        /// <param name="autoCollect">auto collect or not?</param>
        public CollectibleRecord(Spawnpoint spawnpoint, ItemRecord itemRecord, bool autoCollect)
            : this(spawnpoint.position, spawnpoint.rotation, itemRecord, autoCollect)
        {
            // Runs after the chained constructor has set the id to null, so a record made from a
            // spawnpoint keeps its GUID.
            this.spawnpointSettingsId = spawnpoint.Guid;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CollectibleRecord"/> class.
        /// </summary>
        /// <param name="position">The position</param>
        /// <param name="rotation">The rotation</param>
        /// <param name="itemRecord">The item record</param>
        /// <param name="autoCollect">auto collect or not?</param>
        public CollectibleRecord(Vector3 position, Quaternion rotation, ItemRecord itemRecord, bool autoCollect)
        {
            this.itemRecord = itemRecord;
            // A null id means the record uses the position and rotation saved on it.
            this.spawnpointSettingsId = null;
            // Position and rotation are stored even when there is a spawnpoint, so the record
            // still has a place if that spawnpoint is later gone.
            this.position = position;
            this.rotation = rotation;
            this.autoCollect = autoCollect;
        }

        /// <summary>
        /// Gets the spawnpoint settings GUID.
        /// </summary>
        [IgnoreDataMember]
        public string SpawnpointSettingsId
        {
            get { return this.spawnpointSettingsId; }
        }

        /// <summary>
        /// Gets the item record
        /// </summary>
        [IgnoreDataMember]
        public ItemRecord ItemRecord
        {
            get { return this.itemRecord; }
        }

        /// <summary>
        /// Gets and sets the position.
        /// </summary>
        [IgnoreDataMember]
        public Vector3 Position
        {
            get { return this.position; }
            set { this.position = value; }
        }

        /// <summary>
        /// Gets and sets the rotation.
        /// </summary>
        [IgnoreDataMember]
        public Quaternion Rotation
        {
            get { return this.rotation; }
            set { this.rotation = value;  }
        }

        /// <summary>
        /// Gets and sets the auto collect flag.
        /// </summary>
        [IgnoreDataMember]
        public bool AutoCollect
        {
            get { return this.autoCollect; }
            set { this.autoCollect = value;  }
        }
    }
}

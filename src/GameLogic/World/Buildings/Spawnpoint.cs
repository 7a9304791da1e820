namespace PetHotel.GameLogic.World.Buildings
{
    using System;
    using elbeRo.Serialization;
    using UnityEngine;
    using UnityEngine.Serialization;

    /// <summary>
    /// A point with a position, a rotation and a unique GUID.
    /// </summary>
    [Serializable]
    public sealed class Spawnpoint : SerializedUnique
    {
        /// <summary>
        /// The position, local to the scene
        /// </summary>
        [SerializeField]
        [FormerlySerializedAs("localPosition")]
        public Vector3 position = new Vector3(0, 0, 0);

        /// <summary>
        /// The rotation, local to the scene
        /// </summary>
        [FormerlySerializedAs("localRotation")]
        [SerializeField]
        public Quaternion rotation = Quaternion.identity;
    }
}

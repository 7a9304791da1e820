namespace PetHotel.GameLogic.World.Buildings
{
    using elbeRo;
    using elbeRo.Attributes;
    using elbeRo.Database;
    using UnityEngine;

    /// <summary>
    /// A ScriptableObject to setup a InteractableObject
    /// </summary>
    public sealed class InteractableObjectSettings : ScriptableObject, IIdAsset
    {

        /// <summary>
        /// The settings GUID
        /// </summary>
        [VerifyNotNullOrEmpty]
        [Guid]
        [SerializeField]
        private string id;

        /// <summary>
        /// The settings;
        /// </summary>
        [HideInInspector]
        [SerializeField]
        private EnclosureSettings enclosure;

        /// <summary>
        /// The model;
        /// </summary>
        [SerializeField]
        private GameObject model;

        /// <summary>
        /// If unlocked by default or not.
        /// </summary>
        [SerializeField]
        private bool isUnlocked;

        /// <summary>
        /// The default animal trigger
        /// </summary>
        [SerializeField]
        private string animalTrigger;

        /// <summary>
        /// The default object trigger
        /// </summary>
        [SerializeField]
        [AnimatorParameter(AnimatorControllerParameterType.Trigger, Target = "model")]
        private string objectTrigger;

        /// <summary>
        /// The image to show in the inventory
        /// </summary>
        [SerializeField]
        [Preview(typeof(Sprite))]
        private Sprite image;

        /// <summary>
        /// The sound
        /// </summary>
        [VerifyNotNull]
        [SerializeField]
        private AudioObject sound;

        /// <summary>
        /// The important time for the player to interact with the object
        /// </summary>
        [SerializeField]
        private float time = 4;

        /// <inheritdoc />
        public EnclosureSettings Enclosure
        {
            // Marked hidden in the inspector, so this value comes from serialized data rather than
            // from hand editing.
            get { return this.enclosure; }
        }

        /// <summary>
        /// Gets the model.
        /// </summary>
        public GameObject Model
        {
            get { return this.model; }
        }

        /// <summary>
        /// Is the object unlocked by default?
        /// </summary>
        public bool IsUnlocked
        {
            // Only the starting state; the unlocked flag at runtime lives on the interactable
            // object record.
            get { return this.isUnlocked; }
        }

        /// <summary>
        /// Gets the animal trigger
        /// </summary>
        public string AnimalTrigger
        {
            get { return this.animalTrigger; }
        }

        /// <summary>
        /// Gets the object trigger
        /// </summary>
        public string ObjectTrigger
        {
            // The name of a trigger parameter on the animator of the model field, as the attribute
            // on the field requires.
            get { return this.objectTrigger; }
        }

        /// <summary>
        /// Gets the time
        /// </summary>
        public float Time
        {
            // The value defaults to 4 when nothing else is serialized.
            get { return this.time; }
        }

        /// <inheritdoc />
        public string Id
        {
            // The serialized GUID, checked in the editor to be neither null nor empty; it
            // identifies this asset.
            get { return this.id; }
        }

        /// <summary>
        /// Gets the textures for the default entries in the inventory
        /// </summary>
        public Sprite Image
        {
            get { return this.image; }
        }

        /// <summary>
        /// Gets the sound
        /// </summary>
        public AudioObject Sound
        {
            get { return this.sound; }
        }

        /// <summary>
        /// Hides the asset in the hierarchy.
        /// </summary>
        private void OnEnable()
        {
            // Runs whenever the asset is loaded or enabled, so the flag is set again each time and
            // the asset stays hidden in the hierarchy.
            this.hideFlags = HideFlags.HideInHierarchy;
        }
    }
}

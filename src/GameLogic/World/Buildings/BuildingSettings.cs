namespace PetHotel.GameLogic.World.Buildings
{
    using System.Collections.Generic;
    using elbeRo;
    using elbeRo.Attributes;
    using elbeRo.Database;
    using elbeRo.Statemachine;
    using PetHotel.GameLogic.Animals;
    using PetHotel.GameLogic.Items;
    using PetHotel.GameLogic.Minigames;
    using PetHotel.Platform.IAP;
    using UnityEngine;

    /// <summary>
    /// The settings of a building: an entry of the BuildingDatabase and at the same time the
    /// statemachine controller its BuildingRuntime runs (locked, levels, upgrades). Its enclosures are
    /// sub-assets.
    /// </summary>
    public sealed class BuildingSettings : StatemachineController, IIdAsset
    {
        /// <summary>The settings GUID</summary>
        [VerifyNotNullOrEmpty]
        [Guid]
        [SerializeField]
        private string id;

        /// <summary>The animal types the building houses</summary>
        [EnumFlagMask]
        [SerializeField]
        private AnimalType animalType = AnimalType.Hamster;

        /// <summary>If unlocked when a new game starts or not</summary>
        [SerializeField]
        private bool unlocked;

        /// <summary>The loca id of the name</summary>
        [LocalizedString]
        [SerializeField]
        private string buildingName;

        /// <summary>The loca id of the description</summary>
        [LocalizedString]
        [SerializeField]
        private string description;

        /// <summary>The image shown in the unlock dialog</summary>
        [Preview(typeof(Sprite))]
        [SerializeField]
        private Sprite image;

        /// <summary>The icon of the animal type</summary>
        [Preview(typeof(Sprite))]
        [SerializeField]
        private Sprite animalTypeIcon;

        /// <summary>The credits to unlock the building</summary>
        [SerializeField]
        private int unlockCosts;

        /// <summary>The store item that unlocks the building, if any</summary>
        [SerializeField]
        private IAPItemSettings iapItem;

        /// <summary>The food the animals of this building eat</summary>
        [VerifyNotNull]
        [SerializeField]
        private ItemSettings foodItem;

        /// <summary>The treat the animals of this building get</summary>
        [VerifyNotNull]
        [SerializeField]
        private ItemSettings treatItem;

        /// <summary>The minigame that opens when an enclosure of this building is tapped</summary>
        [VerifyNotNull]
        [SerializeField]
        private MinigameSettings enclosureMinigame;

        /// <summary>The enclosures (sub-assets)</summary>
        [HideInInspector]
        [SerializeField]
        private List<EnclosureSettings> enclosures = new List<EnclosureSettings>();

        /// <inheritdoc />
        public string Id
        {
            get { return this.id; }
        }

        /// <summary>Gets the animal types</summary>
        public AnimalType AnimalType
        {
            get { return this.animalType; }
        }

        /// <summary>Is the building unlocked in a new game?</summary>
        public bool Unlocked
        {
            // Only the starting state; the unlocked flag at runtime lives on the building record.
            get { return this.unlocked; }
        }

        /// <summary>Gets the loca id of the name</summary>
        public string BuildingName
        {
            get { return this.buildingName; }
        }

        /// <summary>Gets the loca id of the description</summary>
        public string Description
        {
            get { return this.description; }
        }

        /// <summary>Gets the image</summary>
        public Sprite Image
        {
            get { return this.image; }
        }

        /// <summary>Gets the animal type icon</summary>
        public Sprite AnimalTypeIcon
        {
            get { return this.animalTypeIcon; }
        }

        /// <summary>Gets the unlock costs</summary>
        public int UnlockCosts
        {
            get { return this.unlockCosts; }
        }

        /// <summary>Gets the store item, or null</summary>
        public IAPItemSettings IAPItem
        {
            get { return this.iapItem; }
        }

        /// <summary>Gets the food item</summary>
        public ItemSettings FoodItem
        {
            get { return this.foodItem; }
        }

        /// <summary>Gets the treat item</summary>
        public ItemSettings TreatItem
        {
            get { return this.treatItem; }
        }

        /// <summary>Gets the minigame of the enclosures</summary>
        public MinigameSettings EnclosureMinigame
        {
            get { return this.enclosureMinigame; }
        }

        /// <summary>Gets the localized name</summary>
        /// <returns>the name in the current language</returns>
        public string GetLocalizedName()
        {
            return Localizer.Get(this.buildingName);
        }

        /// <summary>Finds an enclosure of this building by its id</summary>
        /// <param name="enclosureId">the enclosure settings id</param>
        /// <returns>the enclosure settings, or null</returns>
        public EnclosureSettings FindEnclosure(string enclosureId)
        {
            for (int i = 0, c = this.enclosures.Count; i < c; i++)
            {
                if (this.enclosures[i] && this.enclosures[i].Id == enclosureId)
                {
                    return this.enclosures[i];
                }
            }

            return null;
        }
    }
}

namespace PetHotel.GameLogic.World.Buildings
{
    using System.Collections.Generic;
    using elbeRo;
    using elbeRo.Attributes;
    using elbeRo.Database;
    using PetHotel.GameLogic.Items;
    using UnityEngine;

    /// <summary>A ScriptableObject to setup an enclosure; a sub-asset of its BuildingSettings</summary>
    public sealed class EnclosureSettings : ScriptableObject, IIdAsset
    {
        /// <summary>The settings GUID</summary>
        [VerifyNotNullOrEmpty]
        [Guid]
        [SerializeField]
        private string id;

        /// <summary>The building</summary>
        [HideInInspector]
        [SerializeField]
        private BuildingSettings building;

        /// <summary>If unlocked by default or not.</summary>
        [SerializeField]
        private bool unlocked;

        /// <summary>The food, if it differs from the building's</summary>
        [SerializeField]
        private ItemSettings foodItem;

        /// <summary>The treat, if it differs from the building's</summary>
        [SerializeField]
        private ItemSettings treatItem;

        /// <summary>The interactable objects (sub-assets)</summary>
        [HideInInspector]
        [SerializeField]
        private List<InteractableObjectSettings> interactableObjects = new List<InteractableObjectSettings>();

        /// <inheritdoc />
        public string Id
        {
            get { return this.id; }
        }

        /// <summary>Gets the building</summary>
        public BuildingSettings Building
        {
            // Marked hidden in the inspector, so this value comes from serialized data rather than
            // from hand editing.
            get { return this.building; }
        }

        /// <summary>Is the enclosure unlocked by default?</summary>
        public bool Unlocked
        {
            // Only the starting state; the unlocked flag at runtime lives on the enclosure record.
            get { return this.unlocked; }
        }

        /// <summary>Gets the food item: the enclosure's own, else the building's</summary>
        public ItemSettings FoodItem
        {
            get { return this.foodItem || !this.building ? this.foodItem : this.building.FoodItem; }
        }

        /// <summary>Gets the treat item: the enclosure's own, else the building's</summary>
        public ItemSettings TreatItem
        {
            get { return this.treatItem || !this.building ? this.treatItem : this.building.TreatItem; }
        }

        /// <summary>Finds an interactable object of this enclosure by its id</summary>
        /// <param name="interactableObjectId">the interactable object settings id</param>
        /// <returns>the settings, or null</returns>
        public InteractableObjectSettings FindInteractableObject(string interactableObjectId)
        {
            for (int i = 0, c = this.interactableObjects.Count; i < c; i++)
            {
                if (this.interactableObjects[i] && this.interactableObjects[i].Id == interactableObjectId)
                {
                    return this.interactableObjects[i];
                }
            }

            return null;
        }

        /// <summary>Hides the asset in the hierarchy.</summary>
        private void OnEnable()
        {
            this.hideFlags = HideFlags.HideInHierarchy;
        }
    }
}

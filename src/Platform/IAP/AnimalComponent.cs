/*
 * When the item holding this component is bought or restored, it unlocks the local player's
 * buildings for the animal type set in the inspector.
 */
using PetHotel.GameLogic.Animals;
using PetHotel.GameLogic.Player;
using UnityEngine;

namespace PetHotel.Platform.IAP
{
    [AddComponentMenu("Animal")]
    public sealed class AnimalComponent : AbstractIAPItemComponent
    {
        [EnumFlagMask]
        [SerializeField]
        AnimalType type = AnimalType.Cat;

        public AnimalType Type
        {
            get { return type; }
        }

        public override void OnPurchased(bool restored)
        {
            LocalPlayer.Instance.UnlockBuildings(type);
        }
    }
}

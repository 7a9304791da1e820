/*
 * When the item holding this component is bought or restored, it unlocks buildings by passing the
 * linked building asset's animal type to the local player.
 */
using PetHotel.GameLogic.Player;
using PetHotel.GameLogic.World.Buildings;
using UnityEngine;

namespace PetHotel.Platform.IAP
{
    [AddComponentMenu("Building")]
    public sealed class BuildingComponent : AbstractIAPItemComponent
    {
		[SerializeField]
        BuildingSettings building;

        public BuildingSettings BuildingSettings
        {
            get { return building; }
        }

        public override void OnPurchased(bool restored)
        {
            LocalPlayer.Instance.UnlockBuildings(building.AnimalType);
        }
    }
}

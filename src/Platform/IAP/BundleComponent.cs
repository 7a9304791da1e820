/*
 * Bundles several purchasable items under one purchase. The bundle leaves the shop as soon as any
 * contained item is owned, and buying it forwards the purchase to every contained item.
 */
using UnityEngine;

namespace PetHotel.Platform.IAP
{
	[AddComponentMenu("Bundle")]
    public sealed class BundleComponent : AbstractIAPItemComponent
    {
		[elbeRo.VerifyContiguous]
        [SerializeField]
        IAPItemSettings[] items;

        public override bool DisplayInShop
        {
            get
            {
                // Starts from the item's own display decision. Each owned item clears it, so with
                // items A and B, owning only B still hides the bundle.
                bool display = base.DisplayInShop;
                for (int i = 0; i < items.Length; ++i)
                {
                    display &= !items[i].IsPurchased;
                }
                return display;
            }
        }

        public override void OnPurchased(bool restored)
        {
            for (int i = 0; i < items.Length; ++i)
            {
                // Each item marks itself purchased and runs its own components, and the restored
                // flag is passed on unchanged.
                items[i].OnPurchased(restored);
            }
        }
    }
}

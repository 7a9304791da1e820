/*
 * Static lookups over the registered in-app purchase item database. They find an item by SKU, list
 * every SKU, or copy the items in their stored order. Each call fetches the database again through
 * Data.TryGetDatabase and casts it.
 */
using System.Collections.Generic;
using elbeRo;
using elbeRo.Attributes;
using elbeRo.Database;
using UnityEngine;

namespace PetHotel.Platform.IAP
{
    public sealed class IAPItemDatabase : AbstractDatabase<IAPItemSettings>
    {
        [SerializeField, HideInInspector, VerifyContiguous]
        List<IAPItemSettings> orderedItems = new List<IAPItemSettings>();

        public static IAPItemSettings GetIAPItemBySku(string sku)
        {
            AbstractDatabase<IAPItemSettings> db;
            Data.TryGetDatabase(out db);
            // Compares against Sku, which returns the Google SKU field, and keeps the first asset
            // that matches.
            IAPItemSettings item = ((IAPItemDatabase) db).FindFirst(delegate (IAPItemSettings i) { return i.Sku == sku; });
            return item;
        }

        public static string[] GetArrayOfItemSkus()
        {
            AbstractDatabase<IAPItemSettings> db;
            Data.TryGetDatabase(out db);
            string[] products = new string[db.GetAssetCount()];
            for (int p = 0; p < products.Length; ++p)
            {
                // Follows the database's own asset order, which is separate from the orderedItems
                // list used by GetArrayOfItems.
                products[p] = db.GetAssetAt(p).Sku;
            }
            return products;
        }

        public static IAPItemSettings[] GetArrayOfItems()
        {
            AbstractDatabase<IAPItemSettings> db;
            Data.TryGetDatabase(out db);
            IAPItemDatabase database = (IAPItemDatabase) db;
            // ToArray builds a new array, so callers can reorder the result without touching the
            // stored list.
            return database.orderedItems.ToArray();
        }
    }
}

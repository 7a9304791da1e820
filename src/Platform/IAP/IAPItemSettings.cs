/*
 * Describes one purchasable store item: its localized name, description, images, store SKUs, soft
 * currency amount and purchase sound. It also holds a list of components that carry out the unlock
 * on purchase. Purchase state combines the store manager's answer with a locally stored flag.
 * Purchase only starts the store flow; OnPurchased marks the item owned, runs every component and
 * plays the sound.
 */
using System;
using System.Collections.Generic;
using elbeRo;
using elbeRo.Attributes;
using elbeRo.Database;
using PetHotel.Platform;
using UnityEngine;

namespace PetHotel.Platform.IAP
{
    public sealed class IAPItemSettings : IdAsset
    {
        /// <summary>
        /// Passed to PlayerPrefsManager with every read and write of the purchased flag.
        /// </summary>
        const string encryptionSecret = "ENCRYPTION_SECRET_PLACEHOLDER";

		[Tooltip("This will be used as loca id.")]
		[VerifyLocalizationAvailable]
        [SerializeField, HideInInspector, LocalizedString]
        string itemName;

        [SerializeField, HideInInspector, LocalizedString, VerifyLocalizationAvailable]
        string itemDescription;

        [Preview(typeof(Sprite)), SerializeField, HideInInspector]
        Sprite image;

        [Preview(typeof(Sprite)), SerializeField]
        Sprite smallIcon;

        [SerializeField]
        string iOSSku;
        [SerializeField]
        string amazonSku;
        [SerializeField]
        string googleSku;

        [SerializeField, HideInInspector, VerifyContiguous, VerifyNotNull]
        List<AbstractIAPItemComponent> components;

        [SerializeField]
        int softCurrency;

        [SerializeField]
        bool specialOffer;

        [SerializeField, VerifyNotNull]
        [Header("Sound")]
        AudioObject purchaseSound;

        [SerializeField]
        bool displayInShop = true;

        public string Name
        {
            get { return itemName; }
        }

        public string Description
        {
            get { return itemDescription; }
        }

        /// <summary>
        /// Small square shaped preview for shops, rewards, etc
        /// </summary>
        public Sprite Image
        {
            get { return image; }
        }

        public string Sku
        {
            // The Google SKU is the value used for store lookups, for purchase requests and in the
            // stored flag key.
            get { return googleSku; }
        }

        public int SoftCurrency
        {
            get { return softCurrency; }
        }

        public bool IsPurchased
        {
            get
            {
                // Asks the store manager first and only falls back to the local flag when the
                // manager reports not purchased. For Sku "abc" the flag key is
                // "AbstractIAPItem.IsPurchased.abc".
                bool purchased = Singleton<IAPManager>.Instance.HasPurchased(Sku);
                if (!purchased)
                {
                    purchased = PlayerPrefsManager.GetBool("AbstractIAPItem.IsPurchased." + Sku, false, encryptionSecret);
                }
                return purchased;
            }
            set
            {
                // Writes only the local flag; the store manager's state is not changed here.
                PlayerPrefsManager.SetBool("AbstractIAPItem.IsPurchased." + Sku, value, encryptionSecret);
            }
        }

        public bool DisplayInShop
        {
            get 
            {
                bool display = displayInShop;
                // ANDs the inspector flag with each component's own DisplayInShop, so a single
                // component returning false hides the item. With no components, the inspector flag
                // alone decides.
                for (int i = components.Count, c = 0; c < i; ++c)
                {
                    AbstractIAPItemComponent comp = components[c];
                    display &= comp.DisplayInShop;
                }
                return display; 
            }
        }

        public Sprite SmallIcon
        {
            get { return smallIcon; }
        }

        public bool SpecialOffer
        {
            get { return specialOffer; }
        }

        void OnEnable()
        {
            // Assets created without a serialized list get an empty one, so the loops below never
            // see null.
            if (components == null) components = new List<AbstractIAPItemComponent>();
        }

        public void Purchase()
        {
            // Only starts the store flow; the item is marked owned later, in OnPurchased.
            Singleton<IAPManager>.Instance.PurchaseItem(Sku);
        }

        public void OnPurchased(bool restored)
        {
            // Set before the components run, so any component that reads IsPurchased during its
            // own OnPurchased already sees true.
            IsPurchased = true;

            for (int i = components.Count, c = 0; c < i; ++c)
            {
                AbstractIAPItemComponent comp = components[c];
                comp.OnPurchased(restored);
            }

            // The sound plays only for fresh purchases, not when purchases are restored.
            if (!restored)
            {
                AudioManager.Play(purchaseSound, null);
            }
        }

        public AbstractIAPItemComponent GetComponent(Type type)
        {
            for (int i = components.Count, c = 0; c < i; ++c)
            {
                AbstractIAPItemComponent comp = components[c];
                // Unity's bool conversion skips null or destroyed entries. The first component
                // whose type is the given type or derives from it wins, and the result is null
                // when none match.
                if (comp && type.IsAssignableFrom(comp.GetType()))
                {
                    return comp;
                }
            }
            return null;
        }

        public T GetComponent<T>() where T : AbstractIAPItemComponent
        {
            for (int i = components.Count, c = 0; c < i; ++c)
            {
                AbstractIAPItemComponent comp = components[c];
                // Same search as the Type overload, with the match cast to T.
                if (comp && typeof(T).IsAssignableFrom(comp.GetType()))
                {
                    return comp as T;
                }
            }
            return null;
        }

        public List<AbstractIAPItemComponent> GetComponents()
        {
            // Returns the live list, so changes made by a caller alter this asset's components.
            return components;
        }
    }
}

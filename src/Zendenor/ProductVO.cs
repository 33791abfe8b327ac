using System;
using System.Collections.Generic;

namespace Zendenor
{
    /// <summary>
    /// Represents a product that is present in the Product Catalog
    /// </summary>
    public class ProductVO
    {
        /// <summary>
        /// Declared values are stored or compared as numbers, so existing members must keep them.
        /// </summary>
        public enum Type { Consumable = 0, NonConsumable = 1, Subscription = 2 }

        /// <summary>
        /// LocalizedCost is not taken here; the shop sets it once products are loaded.
        /// </summary>
        public ProductVO(string id, string name, string description, IList<int> rewards, System.Object data, Type productType, string currencyCode, float cost, string iOSInAppPurchaseBundleId, string googlePlayInAppPurchaseBundleId)
        {
            Id = id;
            Name = name;
            Description = description;
            Rewards = rewards;
            Data = data;
            ProductType = productType;
            CurrencyCode = currencyCode;
            Cost = cost;
            IOSInAppPurchaseBundleId = iOSInAppPurchaseBundleId;
            GooglePlayInAppPurchaseBundleId = googlePlayInAppPurchaseBundleId;
        }

        public string Id { get; private set; }

        public string Name { get; private set; }

        public string Description { get; private set; }

        /// <summary>
        /// The list is kept by reference, so later changes by the caller show through.
        /// </summary>
        public IList<int> Rewards { get; private set; }

        /// <summary>
        /// Free-form payload that this class neither reads nor changes.
        /// </summary>
        public System.Object Data { get; private set; }

        public Type ProductType { get; private set; }

        /**
         * @return The currency code of the product to be purchased (e.g., "USD").
         */
        public string CurrencyCode { get; private set; }

        /**
         * @return The cost of the product to be purchased, represented in units of the currency specified by currency_code. For example, if
         * currency_code = "USD", a price of 1.23 would mean that the product costs $1.23.
         */
        public float Cost { get; private set; }

        /**
         * @return Returns the localized cost of the product once it has been loaded in from Unity IAP, includes currency symbol "£4.99"
         */
        public string LocalizedCost { get; internal set; }

        /// <summary>
        /// Product identifier to use with the iOS store.
        /// </summary>
        public string IOSInAppPurchaseBundleId { get; private set; }

        /// <summary>
        /// Product identifier to use with Google Play.
        /// </summary>
        public string GooglePlayInAppPurchaseBundleId { get; private set; }
    }
}

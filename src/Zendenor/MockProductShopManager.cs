/*
 * Stands in for a store: Load fills the catalogue by id and marks the shop ready. Purchase answers
 * a known id with a successful result and makes no real payment.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Zendenor
{
    public class MockProductShopManager : IProductShopManager
    {
        public IDictionary<string, ProductVO> ProductList { get; private set; }

        private bool isReady;

        public void Load(IList<ProductVO> list)
        {
            this.ProductList = new Dictionary<string, ProductVO>();
            foreach (var product in list)
            {
                // A cost of 2 with code USD gives "2 USD".
                product.LocalizedCost = product.Cost + " " + product.CurrencyCode;
                // A repeated id makes Dictionary.Add throw before isReady is set.
                this.ProductList.Add(product.Id, product);
            }
            isReady = true;
        }

        public void Purchase(string id, Action<ProductPurchaseResultVO> callback)
        {
            var message = string.Empty;
            var success = false;

            // Only a ready shop and a matching id lead to a callback; in other cases the method
            // returns without calling it.
            if (isReady)
            {
                foreach (var item in this.ProductList)
                {
                    if (item.Key == id)
                    {
                        success = true;
                        // The id fills the product, transaction and store product ids. The receipt
                        // is empty, the signature is null, and the float cost is cast to decimal.
                        var purchaseResult = new ProductPurchaseResultVO(success, id, message, id, string.Empty, (decimal)item.Value.Cost, item.Value.CurrencyCode, null, id);
						callback(purchaseResult);
                        break;
                    }
                }
            }
            else
            {
                message = "Shop Not Ready";
            }
        }

        public void ConfirmPurchase(string id)
        {

        }
    }
}

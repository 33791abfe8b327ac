/*
 * Holds one purchase outcome as read-only values: whether it worked, the product and store product
 * ids, a message, the transaction id, receipt, signature, price and currency. All properties have
 * private setters, so the constructor is the only place that sets them.
 */
namespace Zendenor
{
    /// <summary>
    /// Contains the output of the platform store after making a product purchase.
    /// </summary>
    public class ProductPurchaseResultVO
    {

        /// <summary>
        /// transactionId comes before receipt in the parameter list, unlike the property order
        /// below.
        /// </summary>
        public ProductPurchaseResultVO(bool success, string productId, string message, string transactionId, string receipt, decimal price, string currency,
                                       string signature, string storeProductId)
        {
            this.Success = success;
            this.ProductId = productId;
            this.Message = message;
            this.TransactionId = transactionId;
            this.Receipt = receipt;
            this.Price = price;
            this.Currency = currency;
            this.Signature = signature;
            this.StoreProductId = storeProductId;

        }

        /// <summary>
        /// Succed or not
        /// </summary>
        public bool Success { get; private set; }

        public string ProductId { get; private set; }

        public string Message { get; private set; }

        public string Receipt { get; private set; }

        public string TransactionId { get; private set; }

        public string Currency { get; private set; }

        /// <summary>
        /// A decimal; the mock shop casts its float Cost to it.
        /// </summary>
        public decimal Price { get; private set; }

        public string Signature { get; private set; }

        public string StoreProductId { get; private set; }

    }
}

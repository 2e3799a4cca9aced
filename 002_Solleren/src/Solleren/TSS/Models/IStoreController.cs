/*
 * Store contract: initialize buying, check product IDs, buy by product ID, finish with a start ID
 * and signed data, consume signed data and restore transactions.
 */
using System.Collections;
using System.Collections.Generic;

namespace Solleren.TSS.Models
{
    using Solleren.TSS.Models.Shop;

    public interface IStoreController
    {
        void InitBuy();
        void CheckProducts(IEnumerable<string> productIds);
        void BuyCP(string productId);
        void FinishBuyCP(string startId, string signedData);
        void ConsumePurchase(IEnumerable<string> signedData);
        void RestoreTransaction();
    }
}

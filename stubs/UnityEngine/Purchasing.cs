// Stands in for Unity IAP (UnityEngine.Purchasing): the product types and a billing stand-in that logs
// each purchase request and answers unpaid; only a test's own call (Store.paid) makes it answer paid.
using System;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable,
        Subscription
    }

    public static class Store
    {
        // Visible to the tests alone; nothing in the game or the player sets it.
        internal static bool paid;

        // done(productId, paid).
        public static void Purchase(string productId, Action<string, bool> done)
        {
            Debug.Log("[Store] Purchase " + productId + ": " + (paid ? "paid" : "not paid") + " (billing stand-in)");
            done?.Invoke(productId, paid);
        }
    }
}

namespace UnityEngine.Purchasing.Default
{
    public interface IWindowsIAP
    {
    }
}

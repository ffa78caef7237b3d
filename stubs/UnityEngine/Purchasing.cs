// Stands in for Unity IAP (UnityEngine.Purchasing): the product types and a billing stand-in that logs
// each purchase request and always answers unpaid; nothing is ever bought through it.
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
        // done(productId, paid): paid is always false here.
        public static void Purchase(string productId, Action<string, bool> done)
        {
            Debug.Log("[Store] Purchase " + productId + ": not paid (billing stand-in)");
            done?.Invoke(productId, false);
        }
    }
}

namespace UnityEngine.Purchasing.Default
{
    public interface IWindowsIAP
    {
    }
}
